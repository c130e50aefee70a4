/*
 * Component holding a label string and a label object; OnClick and Main are both empty.
 */
using UnityEngine;

[System.Serializable]
public class AddEnergyHandler : MonoBehaviour {
	public string labelText;
	public GameObject labelObject;
	
	public virtual void OnClick () {
		
	}
	
	public virtual void Main() {
	}
}
