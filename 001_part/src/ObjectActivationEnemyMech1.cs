/*
 * At start, activates the mech's armature, motor and shooting object when the static Mech01Active
 * flag is true, and destroys all three otherwise.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationEnemyMech1 : MonoBehaviour
{
	/// <summary>
	/// Enemy Mecks
	/// </summary>
	public static bool Mech01Active = false;
	public GameObject MechArmarure;
	public GameObject Motor;
	public GameObject ShootingInstantion01;

	public virtual void Start ()
	{
		bool b = true;

		if(Mech01Active == b)
		{
			MechArmarure.SetActive(true);
			Motor.SetActive(true);
			ShootingInstantion01.SetActive(true);

		}

		else
		{
			Destroy(MechArmarure);
			Destroy(Motor);
			Destroy(ShootingInstantion01);

		}
	}
}
