/*
 * Single-wield weapon unlocked for 2500 mechanical, with equal mechanical and electrical step
 * costs. Its damage table is flat, so SetUpgradeLevel gives 5000 at every level and the text shows
 * 500000 / 100 / 2.5 = 2000 throughout; only accuracy improves, 15 to 5.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponMPx3 : WeaponBase
	{
		public WeaponMPx3() : base(WeaponType.MPx3, true)
		{
			range = 1000000;
			damage = 50;
			fireRate = 2.5f;
			rangeReducer = 200.0f;
			
			upgradeLevel = 0;
			baseName = "MPx3";
			extensionName = string.Empty;
			bulletName = "bullet";
			rounds = 1000;
			maxRounds = 1000;
			
			shootForce = 500;
			accuracy = 15f;
			bulletDestroyTime = 2.5f;
			
			setUpgradeCostMechanical(new int[] { 6,  10,  20,  40,  80, 100, 150, 200, 250, 300 });
			setUpgradeCostElectrical(new int[] { 6,  10,  20,  40,  80, 100, 150, 200, 250, 300 });

			accuracyTable = new int[] { 15, 14, 13, 12, 11, 10, 9, 8, 7, 6, 5 };
			
			fireRateTable = new float[] {
				2.5f, 2.5f, 2.5f, 2.5f, 2.5f,
				2.5f, 2.5f, 2.5f, 2.5f, 2.5f,
				2.5f };
			
			damageTable = new int[]
				{ 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000 };
		}
	}
}
