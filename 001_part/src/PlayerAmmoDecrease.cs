/*
 * Each frame while the time scale is not zero, holding fire past nextFire does one of two things.
 * If GameModel reports ammo, it only restarts the cooldown. If there is no ammo, it costs 10
 * health and sets fireRate to 2.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerAmmoDecrease : MonoBehaviour
{
	public Type target;
	public float fireRate;
	public float nextFire;
	[NonSerialized]
	public static bool haveBullets = true;

	public PlayerAmmoDecrease()
	{
		target = typeof(GameObject);
		fireRate = 1;
	}

	public virtual void Update()
	{
		bool flag = true;
		if (Time.timeScale != 0)
		{
			if (JoystickProxy.IsFireButtonDown() && !(Time.time <= nextFire) && GameModel.GetInstance().HasAmmo() == flag)
			{
				// Pushing nextFire forward here makes the no-ammo branch below fail in the same
				// frame.
				nextFire = Time.time + fireRate;
			}
			if (JoystickProxy.IsFireButtonDown() && !(Time.time <= nextFire) && !GameModel.GetInstance().HasAmmo())
			{
				GameModel.GetInstance().AddjustCurrentHealth(-10);
				nextFire = Time.time + fireRate;
				fireRate = 2;
			}
			// Net effect of the flag checks below: whenever X.haveGunLeft or X.haveGunRight is
			// true, fireRate ends at 1, which undoes the 2 set above; with neither flag set,
			// fireRate stays as it was.
			if (haveBullets)
			{
				if (X.haveGunLeft == flag)
				{
					fireRate = 1;
				}
				if (X.haveGunRight == flag)
				{
					fireRate = 1;
				}
				if (X.haveGunLeft == flag)
				{
					fireRate = 0.5f;
				}
				if (X.haveGunRight == flag)
				{
					fireRate = 0.5f;
				}
				if (X.haveGunLeft == flag)
				{
					fireRate = 1;
				}
				if (X.haveGunRight == flag)
				{
					fireRate = 1;
				}
			}
		}
	}
}
