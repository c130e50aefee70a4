using UnityEngine;

[System.Serializable]
public class blink : MonoBehaviour {
	
	// Update is called once per frame
	public virtual void Update () {
	
	int inSeconds = (int)Time.time;
	
	// Whole seconds alternate the state: visible during 0-1s, hidden during 1-2s, and so on.
	bool visible = inSeconds % 2 == 0;
	
	renderer.enabled = visible;
	}
	
	public virtual void Main() {
		renderer.enabled = true;
	}
}
