/*
 * Logs an error whenever Unity calls OnGUI, which can be several times a frame; Main is empty.
 */
using UnityEngine;

[System.Serializable]
public class LandInScreenGUI : MonoBehaviour {
	
    public virtual void OnGUI () {
		Debug.LogError("LandInScreenGUI is not in USE!");
	}

	public virtual void Main() {
	}
}
