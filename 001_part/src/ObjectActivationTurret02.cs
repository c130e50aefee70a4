/*
 * Runs a timed turret keyed to the static Turret02Active flag. While active, it plays the turret
 * and door animations for the first ten seconds of accumulated frame time, then stops them and
 * enables the collider. On every frame it also switches the turret parts on. While inactive, and
 * before the level end, all parts and the collider are switched off. Once playerReachedLevel03End
 * is true, the parts are destroyed. Unlike the level-01 turret, no strafing tutorial is checked,
 * and Start clears the level-end flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationTurret02 : MonoBehaviour
{
	[NonSerialized]
	public static bool Turret02Active;

	[NonSerialized]
	public static bool TurretTimerActivated;

	[NonSerialized]
	public static bool playerReachedLevel03End;

	public GameObject turret;

	public GameObject turretDoor;

	/// <summary>
	/// Seconds counted while Turret02Active is true. Start is the only place that resets it.
	/// </summary>
	private float timer;

	public GameObject TurretCollider;

	public GameObject TurretBody;

	public GameObject TurretHole;

	public GameObject TurretLeftShied;

	public GameObject TurretRightShield;

	public GameObject TurretLeftGunBody;

	public GameObject TurretRightGunBody;

	public GameObject TurretLeftGunBarrel;

	public GameObject TurretRightGunBarrel;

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
		// animationsStop turns the collider on as a side effect. The SetActive(false) below must
		// come after it, so the turret starts with its animations stopped and its collider off.
		animationsStop();
		// The flag is static and survives scene loads. Clearing it here keeps a leftover true from
		// destroying the parts on the first Update.
		playerReachedLevel03End = false;
		timer = 0;
		TurretCollider.SetActive(false);
	}

	public virtual void Update()
	{
		bool flag = true;
		if (Turret02Active)
		{
			// The timer advances only while active. For example, at 30 fps it passes 10 after
			// about 300 active frames. At exactly 10f neither test passes, and
			// TurretTimerActivated keeps its last value.
			timer += Time.deltaTime;
			if (timer < 10f)
			{
				TurretTimerActivated = true;
			}
			if (timer > 10f)
			{
				TurretTimerActivated = false;
				// After the window, the collider is turned on only while the level end has not
				// been reached.
				if (!playerReachedLevel03End)
				{
					TurretCollider.SetActive(true);
				}
			}
			if (!playerReachedLevel03End && TurretTimerActivated == flag)
			{
				animationsStart();
			}
			if (!playerReachedLevel03End && !TurretTimerActivated)
			{
				animationsStop();
			}
			// The playerReachedLevel03End guards in this block stop SetActive from being called on
			// parts that the destroy block below has already destroyed.
			if (!playerReachedLevel03End)
			{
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
		}
		// Deactivation also needs the level end to be unreached. Otherwise it would call SetActive
		// on destroyed parts.
		if (!playerReachedLevel03End && !Turret02Active)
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
			armature.SetActive(false);
			RightDoor.SetActive(false);
			LeftDoor.SetActive(false);
			RightLight.SetActive(false);
			TLeftLight.SetActive(false);
			Empty1.SetActive(false);
			Empty2.SetActive(false);
			TurretCollider.SetActive(false);
		}
		// Destroys the parts on every frame while the flag is true. The turret and turretDoor
		// objects used for animation are not destroyed.
		if (playerReachedLevel03End == flag && playerReachedLevel03End == flag)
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

	/// <summary>
	/// Besides stopping both animations, this enables the collider. It runs every frame after the
	/// ten-second window, and also once from Start.
	/// </summary>
	public virtual void animationsStop()
	{
		turret.animation.Stop();
		turretDoor.animation.Stop();
		TurretCollider.SetActive(true);
	}

	/// <summary>
	/// Runs once before first use of the class and clears both flags. TurretTimerActivated keeps
	/// its default of false.
	/// </summary>
	static ObjectActivationTurret02()
	{
		Turret02Active = false;
		playerReachedLevel03End = false;
	}

	public virtual void Main()
	{
	}
}
