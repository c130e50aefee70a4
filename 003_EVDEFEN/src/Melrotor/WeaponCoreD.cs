/*
 * Single-wield weapon (it passes true for singleWield) unlocked for 1000 electrical, with 10
 * upgrade steps over 11-entry tables. Accuracy falls from 10 to 0, shown as 70 % to 100 %, and
 * SetUpgradeLevel gives damage 4 at level 0 up to 31 at level 10.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponCoreD : WeaponBase
	{
		public WeaponCoreD() : base(WeaponType.CoreD, true)
		{
			range = 1000000;
			damage = 45;
			fireRate = 1.5f;
			rangeReducer = 200.0f;
			
			upgradeLevel = 0;
			baseName = "CoreD";
			extensionName = string.Empty;
			bulletName = "bullet";
			rounds = 1000;
			maxRounds = 1000;
			
			shootForce = 100;
			accuracy = 10f;
			bulletDestroyTime = 2.5f;
			
			setUpgradeCostMechanical(new int[] { 200, 300, 500, 900, 1300, 1700, 2250, 3100, 4000, 5000 });
			setUpgradeCostElectrical(new int[] { 150, 250, 400, 700, 1100, 1500, 2000, 2700, 3500, 4500 });

			accuracyTable = new int[] { 10,  9,  8,  7,  6,  5,  4,  3,  2,  1,  0 };
			
			fireRateTable = new float[]  {
				1.5f, 1.5f, 1.5f, 1.5f, 1.5f,
				1.5f, 1.5f, 1.5f, 1.5f, 1.5f,
				1.5f };
			
			damageTable = new int[]
				{ 450, 540, 675, 810, 992, 1215, 1485, 1800, 2160, 2610, 3150};
		}
	}
}
