/*
 * Hides the boss mech and its parts at start, then checks the static BossMechActive flag every
 * frame and shows them all once it is true.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationBossMech : MonoBehaviour
{

	public static bool BossMechActive = false;
	/// <summary>
	/// This per-instance latch stops the activation from repeating. Clearing the static flag later
	/// does not hide the mech again.
	/// </summary>
	public bool BossMechActivated;

	public GameObject BossMechRecursively;

	public GameObject MechArmarure;
	public GameObject Motor;
	public GameObject ShootingInstantion01;
	public GameObject ShootingInstantion02;

	public virtual void Start ()
	{
		BossMechRecursively.SetActive(false);

		MechArmarure.SetActive(false);
		Motor.SetActive(false);
		ShootingInstantion01.SetActive(false);
		ShootingInstantion02.SetActive(false);
	}

	public virtual void Update ()
	{
		bool b = true;
	
		if(BossMechActive == b && !BossMechActivated)
		{
			BossMechRecursively.SetActive(true);
			BossMechActivated = true;

			MechArmarure.SetActive(true);
			Motor.SetActive(true);
			ShootingInstantion01.SetActive(true);
			ShootingInstantion02.SetActive(true);
		}
	}

}
