using UnityEngine;

// activates mech 17

[System.Serializable]
public class ObjectActivationEnemyMech17 : MonoBehaviour {
	/// <summary>
	/// Read only once, in Start, so it must be set before this component starts; changing it later
	/// has no effect on this mech.
	/// </summary>
	public static bool Mech17Active = false;

	
	// set gameobject
	public GameObject MechArmarure;
	public GameObject Motor;
	public GameObject ShootingInstantion01;
	public GameObject ShootingInstantion02;


	// Use this for initialization
	public void Start () {
		
		// states, if is active (true) or not (false)
		bool GetMechActive = true;
		
		// mech 17
		if (Mech17Active == GetMechActive) {
			
			// active all objects
			MechArmarure.SetActive (true);
			Motor.SetActive (true);
			ShootingInstantion01.SetActive (true);
			ShootingInstantion02.SetActive (true);
		} 
		else { 
			// elsewhere destroy all objects
			Object.Destroy (MechArmarure);
			// Destroy is deferred to the end of the frame, and a destroyed part cannot be switched
			// back on later.
			Object.Destroy (Motor);
			Object.Destroy (ShootingInstantion01);
			Object.Destroy (ShootingInstantion02);
		}
	}
}
