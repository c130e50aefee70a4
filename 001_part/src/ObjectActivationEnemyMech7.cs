/*
 * Every frame, Update reads the static Mech07Active flag and sets all referenced parts, guns,
 * legs, spawn points and waypoints of the mech active when it is true and inactive when it is
 * false. The flag is the only input, so code elsewhere turns the mech on or off just by assigning
 * it, and the change shows on the next frame.
 */
using UnityEngine;

// activates mech 7

[System.Serializable]
public class ObjectActivationEnemyMech7 : MonoBehaviour {
	/// <summary>
	/// Static, so one value is shared by every instance of this component; it starts false, which
	/// hides the mech until something sets it.
	/// </summary>
	public static bool Mech07Active = false;

	
	// set gameobject
	public GameObject MechArmarure;
	/// <summary>
	/// Each of these must be assigned in the Inspector, since a missing one makes its SetActive
	/// call throw and skips the objects listed after it for that frame.
	/// </summary>
	public GameObject MechBody;
	public GameObject SupportPart;
	public GameObject Gun01;
	public GameObject Gun02;
	public GameObject Barrel01;
	public GameObject Barrel02;
	public GameObject Motor;
	public GameObject UplegLeft;
	public GameObject UplegRight;
	public GameObject MiddleLegLeft;
	public GameObject MiddleLegRight;
	public GameObject LowleLegLeft;
	public GameObject LowleLegRight;
	public GameObject ToeLeft;
	public GameObject ToeRight;
	public GameObject ShootingInstantion01;
	public GameObject ShootingInstantion02;
	public GameObject MechWaypoint01;
	public GameObject MechWaypoint02;
	public GameObject MechWaypoint03;
	public GameObject MechWaypoint04;


	// Update is called once per frame
	public void Update () {
		
		// states, if is active (true) or not (false)
		bool GetMechActive = true;
		
		// mech 07
		if (Mech07Active == GetMechActive) {
			
			// active all objects
			MechBody.SetActive (true);
			// The states are applied again every frame, so a part switched off elsewhere is
			// switched back on while the flag stays true.
			MechArmarure.SetActive (true);
			SupportPart.SetActive (true);
			Gun01.SetActive (true);
			Gun02.SetActive (true);
			Barrel01.SetActive (true);
			Barrel02.SetActive (true);
			Motor.SetActive (true);
			UplegLeft.SetActive (true);
			UplegRight.SetActive (true);
			MiddleLegLeft.SetActive (true);
			MiddleLegRight.SetActive (true);
			LowleLegLeft.SetActive (true);
			LowleLegRight.SetActive (true);
			ToeLeft.SetActive (true);
			ToeRight.SetActive (true);
			ShootingInstantion01.SetActive (true);
			ShootingInstantion02.SetActive (true);
			MechWaypoint01.SetActive (true);
			MechWaypoint02.SetActive (true);
			MechWaypoint03.SetActive (true);
			MechWaypoint04.SetActive (true);
		} 
		else { 
			// elsewhere deactivate all objects
			MechBody.SetActive (false);
			// The parts are deactivated, not destroyed, so setting the flag back to true shows the
			// same objects again.
			MechArmarure.SetActive (false);
			SupportPart.SetActive (false);
			Gun01.SetActive (false);
			Gun02.SetActive (false);
			Barrel01.SetActive (false);
			Barrel02.SetActive (false);
			Motor.SetActive (false);
			UplegLeft.SetActive (false);
			UplegRight.SetActive (false);
			MiddleLegLeft.SetActive (false);
			MiddleLegRight.SetActive (false);
			LowleLegLeft.SetActive (false);
			LowleLegRight.SetActive (false);
			ToeLeft.SetActive (false);
			ToeRight.SetActive (false);
			ShootingInstantion01.SetActive (false);
			ShootingInstantion02.SetActive (false);
			MechWaypoint01.SetActive (false);
			MechWaypoint02.SetActive (false);
			MechWaypoint03.SetActive (false);
			MechWaypoint04.SetActive (false);
		}
	}
}
