/*
 * Starter weapon: it passes false for singleWield, so it is the dual-wield one, and with both
 * unlock costs 0 it is never offered for unlock. Damage rises from 1 to 43 by level; at fire rate
 * 0.3 the text shows level-0 damage 1 / 0.3, truncated to 3.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponMK108G : WeaponBase
	{
		public WeaponMK108G() : base(WeaponType.MK108G, false)
		{
			range = 1000000;
			damage = 1;
			fireRate = 0.3f;
			rangeReducer = 200.0f;
			upgradeLevel = 0;
			baseName = "MK108G";
			extensionName = string.Empty;
			bulletName = "bullet";
			nextFire = 0.0f; // when did the time tick where it got fired, for fireRate counting
			rounds = 1000; // current rounds
			maxRounds = 1000; // base rounds
			shootForce = 500;
			accuracy = 20f;
			bulletDestroyTime = 1f;
			
			setUpgradeCostMechanical(new int[] { 4, 8, 15, 30, 50, 100, 190, 350, 500, 800 });
			setUpgradeCostElectrical(new int[] { 2, 4, 7, 15, 35, 70, 140, 200, 300, 500 });

			accuracyTable = new int[] { 20, 19, 17, 15, 13, 11, 9, 7, 5, 3, 1 };
			
			fireRateTable = new float[] {
				0.3f, 0.3f, 0.3f, 0.3f, 0.3f,
				0.3f, 0.3f, 0.3f, 0.3f, 0.3f,
				0.3f };
			
			damageTable = new int[]
				{ 100, 450, 630, 840, 1050, 1320, 1620, 2130, 2850, 3600, 4350 };
		}
	}
}
