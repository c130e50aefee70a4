/*
 * Keeps every part and waypoint of this enemy mech in step with the static Mech10Active flag,
 * setting each one active or inactive on every frame. Nothing is destroyed and the check runs in
 * Update, not Start, so the mech can be shown and hidden repeatedly as the flag changes.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationEnemyMech10 : MonoBehaviour
{
	/// <summary>
	/// Enemy Mecks
	/// </summary>
	public static bool Mech10Active = false;
	public GameObject MechArmarure;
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
	
	/// <summary>
	/// All fields must be assigned, because every frame calls SetActive on them without null
	/// checks. If this component's own GameObject or one of its parents were in the list,
	/// deactivating it would stop Update, and the flag would no longer be watched.
	/// </summary>
	public virtual void Update ()
	{
		bool b = true;
		
		if(Mech10Active == b)
		{
			MechBody.SetActive(true);
			MechArmarure.SetActive(true);
			SupportPart.SetActive(true);
			Gun01.SetActive(true);
			Gun02.SetActive(true);
			Barrel01.SetActive(true);
			Barrel02.SetActive(true);
			Motor.SetActive(true);
			UplegLeft.SetActive(true);
			UplegRight.SetActive(true);
			MiddleLegLeft.SetActive(true);
			MiddleLegRight.SetActive(true);
			LowleLegLeft.SetActive(true);
			LowleLegRight.SetActive(true);
			ToeLeft.SetActive(true);
			ToeRight.SetActive(true);
			ShootingInstantion01.SetActive(true);
			ShootingInstantion02.SetActive(true);
			// The waypoints follow the same flag as the body, so they are active only while the
			// mech is shown.
			MechWaypoint01.SetActive(true);
			MechWaypoint02.SetActive(true);
			MechWaypoint03.SetActive(true);
			MechWaypoint04.SetActive(true);
		}

		else
		{
			MechBody.SetActive(false);
			MechArmarure.SetActive(false);
			SupportPart.SetActive(false);
			Gun01.SetActive(false);
			Gun02.SetActive(false);
			Barrel01.SetActive(false);
			Barrel02.SetActive(false);
			Motor.SetActive(false);
			UplegLeft.SetActive(false);
			UplegRight.SetActive(false);
			MiddleLegLeft.SetActive(false);
			MiddleLegRight.SetActive(false);
			LowleLegLeft.SetActive(false);
			LowleLegRight.SetActive(false);
			ToeLeft.SetActive(false);
			ToeRight.SetActive(false);
			ShootingInstantion01.SetActive(false);
			ShootingInstantion02.SetActive(false);
			MechWaypoint01.SetActive(false);
			MechWaypoint02.SetActive(false);
			MechWaypoint03.SetActive(false);
			MechWaypoint04.SetActive(false);
		}
	}
}
