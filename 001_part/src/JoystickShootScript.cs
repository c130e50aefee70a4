using UnityEngine;

[System.Serializable]
public class JoystickShootScript : MonoBehaviour {
	
	
	/*
	20130221: OBSOLETE SCRIPTS DO NOT USE
	*/
	
	
	// Update is called once per frame
	public virtual void Update () {
		// Logs an error every frame, so any scene still holding it shows up in the console.
		Debug.LogError("OBSOLETE script, do not use!");
		}
		
       
		

	public virtual void Main() {
	}
}
