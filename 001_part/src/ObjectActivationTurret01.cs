/*
 * Runs a timed turret controlled by static flags. While Turret01Active is true and the strafing
 * tutorial is hidden, it plays the turret and door animations for the first ten seconds of
 * accumulated frame time. After that it stops them, enables the collider, and keeps switching the
 * turret parts on every frame. While the tutorial shows, most parts and the collider are switched
 * off. Once playerReachedLevelEnd is set, the parts are destroyed. The flags are static, so they
 * are shared by all instances and outlive scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationTurret01 : MonoBehaviour
{
	[NonSerialized]
	public static bool Turret01Active;

	[NonSerialized]
	public static bool TurretTimerActivated;

	[NonSerialized]
	public static bool playerReachedLevelEnd;

	public GameObject turret;

	public GameObject turretDoor;

	/// <summary>
	/// Seconds counted while the turret is active and the tutorial is hidden. Start is the only
	/// place that resets it.
	/// </summary>
	private float timer;

	public GameObject TurretCollider;

	public GameObject TurretBody;

	public GameObject TurretLeftShied;

	public GameObject TurretRightShield;

	public GameObject TurretLeftGunBody;

	public GameObject TurretRightGunBody;

	public GameObject TurretLeftGunBarrel;

	public GameObject TurretRightGunBarrel;

	public GameObject TurretHole;

	public GameObject ShootingInstantiation01;

	public GameObject ShootingInstantiation02;

	public GameObject armature;

	public GameObject RightDoor;

	public GameObject LeftDoor;

	public GameObject RightLight;

	public GameObject TLeftLight;

	public GameObject Empty1;

	public GameObject Empty2;

	public virtual void Start()
	{
		// Animations are stopped at Start so the turret stays still until Update activates it. The
		// collider also starts switched off.
		turret.animation.Stop();
		turretDoor.animation.Stop();
		timer = 0;
		TurretCollider.SetActive(false);
	}

	public virtual void Update()
	{
		bool flag = true;
		if (Turret01Active && !GameModel.GetInstance().ShowStrafingTutorial)
		{
			// The timer pauses whenever the turret is inactive or the tutorial shows, because it
			// only advances inside this block.
			timer += Time.deltaTime;
			// For example, at 60 fps the timer passes 10 after about 600 active frames. At exactly
			// 10f neither this test nor the next one passes, so TurretTimerActivated keeps its
			// value from the last frame.
			if (timer < 10f && !GameModel.GetInstance().ShowStrafingTutorial)
			{
				TurretTimerActivated = true;
			}
			if (timer > 10f && !GameModel.GetInstance().ShowStrafingTutorial)
			{
				TurretTimerActivated = false;
				TurretCollider.SetActive(true);
			}
			// During the first ten seconds, animationsStart is called again on every frame, not
			// just once.
			if (TurretTimerActivated == flag && !GameModel.GetInstance().ShowStrafingTutorial)
			{
				animationsStart();
			}
			// Once the window ends, animationsStop runs every frame. It turns the collider on as
			// well.
			if (!TurretTimerActivated && !GameModel.GetInstance().ShowStrafingTutorial)
			{
				animationsStop();
			}
			// The parts are switched on every frame while active. This undoes the tutorial block
			// below as soon as the tutorial is hidden again.
			TurretBody.SetActive(true);
			TurretHole.SetActive(true);
			TurretLeftShied.SetActive(true);
			TurretRightShield.SetActive(true);
			TurretLeftGunBody.SetActive(true);
			TurretRightGunBody.SetActive(true);
			TurretLeftGunBarrel.SetActive(true);
			TurretRightGunBarrel.SetActive(true);
			ShootingInstantiation01.SetActive(true);
			ShootingInstantiation02.SetActive(true);
			armature.SetActive(true);
			RightDoor.SetActive(true);
			LeftDoor.SetActive(true);
			RightLight.SetActive(true);
			TLeftLight.SetActive(true);
			Empty1.SetActive(true);
			Empty2.SetActive(true);
		}
		// This check does not depend on Turret01Active. It hides the body, shields, guns, barrels,
		// hole, shooting points and collider, but it leaves the armature, doors, lights and Empty
		// objects as they are.
		if (GameModel.GetInstance().ShowStrafingTutorial)
		{
			TurretBody.SetActive(false);
			TurretHole.SetActive(false);
			TurretLeftShied.SetActive(false);
			TurretRightShield.SetActive(false);
			TurretLeftGunBody.SetActive(false);
			TurretRightGunBody.SetActive(false);
			TurretLeftGunBarrel.SetActive(false);
			TurretRightGunBarrel.SetActive(false);
			ShootingInstantiation01.SetActive(false);
			ShootingInstantiation02.SetActive(false);
			TurretCollider.SetActive(false);
		}
		// The destroy block runs on every frame while the flag stays true. The animated turret and
		// turretDoor objects are not in this list.
		if (playerReachedLevelEnd == flag)
		{
			UnityEngine.Object.Destroy(TurretBody);
			UnityEngine.Object.Destroy(TurretHole);
			UnityEngine.Object.Destroy(TurretLeftShied);
			UnityEngine.Object.Destroy(TurretRightShield);
			UnityEngine.Object.Destroy(TurretLeftGunBody);
			UnityEngine.Object.Destroy(TurretRightGunBody);
			UnityEngine.Object.Destroy(TurretLeftGunBarrel);
			UnityEngine.Object.Destroy(TurretRightGunBarrel);
			UnityEngine.Object.Destroy(ShootingInstantiation01);
			UnityEngine.Object.Destroy(ShootingInstantiation02);
			UnityEngine.Object.Destroy(RightDoor);
			UnityEngine.Object.Destroy(LeftDoor);
			UnityEngine.Object.Destroy(RightLight);
			UnityEngine.Object.Destroy(TLeftLight);
			UnityEngine.Object.Destroy(Empty1);
			UnityEngine.Object.Destroy(Empty2);
			UnityEngine.Object.Destroy(TurretCollider);
			UnityEngine.Object.Destroy(armature);
		}
	}

	public virtual void animationsStart()
	{
		turret.animation.Play();
		turretDoor.animation.Play();
	}

	public virtual void animationsStop()
	{
		// Stopping the animations also enables the collider. So the collider comes on whenever
		// this runs, not only when the timer's own branch fires.
		TurretCollider.SetActive(true);
		turret.animation.Stop();
		turretDoor.animation.Stop();
	}

	/// <summary>
	/// Runs once before first use of the class and clears the active and level-end flags.
	/// TurretTimerActivated keeps its default of false.
	/// </summary>
	static ObjectActivationTurret01()
	{
		Turret01Active = false;
		playerReachedLevelEnd = false;
	}

	public virtual void Main()
	{
	}
}
