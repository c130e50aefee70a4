/*
 * Decided once in Start from the static Mech13Active flag: the armature, motor and two shooting
 * objects are activated when it is true and destroyed when it is false, so later changes to the
 * flag cannot restore them.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationEnemyMech13 : MonoBehaviour
{
	/// <summary>
	/// Enemy Mecks
	/// </summary>
	public static bool Mech13Active = false;
	public GameObject MechArmarure;
	public GameObject Motor;
	public GameObject ShootingInstantion01;
	public GameObject ShootingInstantion02;

	public virtual void Start ()
	{
		bool b = true;
		
		if(Mech13Active == b)
		{
			MechArmarure.SetActive(true);
			Motor.SetActive(true);
			ShootingInstantion01.SetActive(true);
			ShootingInstantion02.SetActive(true);
		}
		
		else
		{
			Destroy(MechArmarure);
			Destroy(Motor);
			Destroy(ShootingInstantion01);
			Destroy(ShootingInstantion02);
		}
	}
}
