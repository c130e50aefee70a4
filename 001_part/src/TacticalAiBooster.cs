/*
 * Adds no behaviour: its constructor and Main are empty.
 */
using UnityEngine;
[System.Serializable]
public class TacticalAiBooster : MonoBehaviour {

    public TacticalAiBooster() {
    }
	public virtual  void Main (){}
}
