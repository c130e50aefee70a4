using UnityEngine;

// activates mech 3

[System.Serializable]
public class ObjectActivationEnemyMech3 : MonoBehaviour {
	/// <summary>
	/// Read only once, in Start, so it must be set before this component starts; later changes are
	/// ignored.
	/// </summary>
	public static bool Mech03Active = false;

	
	// set gameobject
	public GameObject MechArmarure;
	public GameObject Motor;
	public GameObject ShootingInstantion01;


	// Use this for initialization
	public void Start () {
		
		// states, if is active (true) or not (false)
		bool GetMechActive = true;
		
		// mech 03
		if (Mech03Active == GetMechActive) {
			
			// active all objects
			MechArmarure.SetActive (true);
			Motor.SetActive (true);
			ShootingInstantion01.SetActive (true);
		} 
		else { 
			// elsewhere destroy all objects
			Object.Destroy (MechArmarure);
			// Destroyed parts are gone for good, so this mech cannot be enabled again in the same
			// scene.
			Object.Destroy (Motor);
			Object.Destroy (ShootingInstantion01);
		}
	}
}
