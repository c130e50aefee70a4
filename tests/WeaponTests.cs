/*
 * Holds fire on a player with a left gun and counts the bullet objects. While there is ammo, each
 * shot spends one unit and no health bullet fires. At zero ammo no more bullets appear, but one
 * health bullet fires.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : TestBase
{
	/// <summary>
	/// Counts live rigidbodies by name, so shots are told apart by the "Bullet" or "HealthBullet"
	/// name they get, not by their prefabs.
	/// </summary>
	static int Count(string name) => Object.FindObjectsOfType(typeof(Rigidbody)).Count(o => o.name == name);

	[Fact]
	public void HoldingFireSpendsAmmoPerShotAndWithoutAmmoOnlyTheHealthGunFires()
	{
		Make("BootLoader", typeof(BootLoader));
		Make("Dual Joysticks");
		Make("Joysticks", typeof(JoystickProxy));
		var model = GameModel.GetInstance();
		model.SetLeftGun(Melrotor.WeaponType.MK108G);
		model.SetAmmo(50);
		var mech = Make("Player", typeof(BoxCollider), typeof(AudioSource), typeof(Health_Shooting));
		mech.GetComponent<Health_Shooting>().HealthGunBulletObject = Engine.NewPrefab("HB", typeof(Rigidbody), typeof(BoxCollider)).GetComponent<Rigidbody>();
		var gun = Make("GunLeft", typeof(AudioSource), typeof(B)).GetComponent<B>();
		gun.transform.parent = mech.transform;
		gun.MuzzleFlash01 = Make("Flash1", typeof(Renderer));
		gun.MuzzleFlash02 = Make("Flash2", typeof(Renderer));
		gun.bulletObject = Engine.NewPrefab("BulletPrefab", typeof(Rigidbody), typeof(BoxCollider)).GetComponent<Rigidbody>();
		Engine.Run(2);

		Input.SetKey(KeyCode.Space, true);
		Engine.RunSeconds(1);
		int shots = Count("Bullet");
		// One second at one shot per 0.3 s gives 3 or 4 shots, depending on whether a shot falls
		// right at the start.
		Assert.InRange(shots, 3, 4); // one shot per 0.3 s fire rate
		// Ammo drops by exactly the number of shots.
		Assert.Equal(50 - shots, model.GetAmmoInt());
		Assert.Equal(0, Count("HealthBullet"));

		model.SetAmmo(0);
		Engine.RunSeconds(1);
		// With ammo at zero the gun adds no bullet, yet one health bullet fires.
		Assert.Equal(shots, Count("Bullet"));
		Assert.Equal(0, model.GetAmmoInt());
		Assert.Equal(1, Count("HealthBullet"));
	}
}
