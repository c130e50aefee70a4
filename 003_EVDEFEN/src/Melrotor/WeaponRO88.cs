/*
 * Single-wield weapon unlocked for 150 mechanical, with the same step costs in both scrap kinds.
 * Damage goes from 2 to 26 through SetUpgradeLevel, the text showing 20 at level 0 from fire rate
 * 0.1, and the accuracy table matches MK108G's.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponRO88 : WeaponBase
	{
		public WeaponRO88() : base(WeaponType.RO88, true)
		{
			range = 1000000;
			damage = 2;
			fireRate = 0.1f;
			rangeReducer = 200.0f;
			
			upgradeLevel = 0;
			baseName = "RO88";
			extensionName = string.Empty;
			bulletName = "bullet";
			rounds = 1000;
			maxRounds = 1000;
			
			shootForce = 500;
			accuracy = 20f;
			bulletDestroyTime = 0.8f;
			
			setUpgradeCostMechanical(new int[] { 25,  40,  60,  90, 130, 180, 240,  350,  550,  800 });
			setUpgradeCostElectrical(new int[] { 25,  40,  60,  90, 130, 180, 240,  350,  550,  800 });

			accuracyTable = new int[] { 20, 19, 17, 15, 13, 11, 9, 7, 5, 3, 1 };
			
			fireRateTable = new float[] {
				0.1f, 0.1f, 0.1f, 0.1f, 0.1f,
				0.1f, 0.1f, 0.1f, 0.1f, 0.1f,
				0.1f };

			damageTable = new int[]
				{ 200, 250, 310, 390, 480, 630, 810, 1070, 1430, 1920, 2670 };
		}
	}
}
