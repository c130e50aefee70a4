/*
 * Single-wield weapon unlocked for 500 electrical, firing at rate 0.05. Its step costs are CoreD's
 * with the two scrap kinds swapped. SetUpgradeLevel gives damage 13 up to 100, and the text shows
 * 13 / 0.05 = 260 at level 0; accuracy goes from 10 to 0.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponPlasma01 : WeaponBase
	{
		public WeaponPlasma01() : base(WeaponType.Plasma01, true)
		{
			range = 1000000;
			damage = 13;
			fireRate = 0.05f;
			rangeReducer = 200.0f;
			
			upgradeLevel = 0;
			baseName = "Plasma01";
			extensionName = string.Empty;
			bulletName = "bullet";
			rounds = 1000;
			maxRounds = 1000;
			
			shootForce = 1000;
			accuracy = 10f;
			bulletDestroyTime = 2.5f;
			
			setUpgradeCostMechanical(new int[] { 150, 250, 400, 700, 1100, 1500, 2000, 2700, 3500, 4500 });
			setUpgradeCostElectrical(new int[] { 200, 300, 500, 900, 1300, 1700, 2250, 3100, 4000, 5000 });

			accuracyTable = new int[] { 10,   9,   8,   7,   6,   5,   4,   3,   2,    1,   0  };
			
			fireRateTable = new float[] {
				0.05f, 0.05f, 0.05f, 0.05f, 0.05f,
				0.05f, 0.05f, 0.05f, 0.05f, 0.05f,
				0.05f };
			
			damageTable = new int[]
				{ 1300, 1570, 1925, 2335, 2820, 3500, 4335, 5315, 6430, 7750, 10000 };
		}
	}
}
