/*
 * Single-wield weapon unlocked for 50 electrical; its level tables keep fire rate at 2, narrow the
 * accuracy value from 15 to 1 (shown as 55 % to 97 %) and raise damage from 26 to 300 through
 * SetUpgradeLevel.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponDetoc : WeaponBase
	{
		public WeaponDetoc() : base(WeaponType.Detoc, true)
		{
			range = 1000000;
			damage = 26;
			fireRate = 2f;
			rangeReducer = 200.0f;
			
			upgradeLevel = 0;
			baseName = "Detoc";
			extensionName = string.Empty;
			bulletName = "bullet";
			rounds = 1000;
			maxRounds = 1000;
			
			shootForce = 300;
			accuracy = 20f;
			bulletDestroyTime = 2.5f;
			
			setUpgradeCostMechanical(new int[] { 4, 8, 15, 30, 50, 100, 190, 350, 500, 800 });
			setUpgradeCostElectrical(new int[] { 5, 23, 30, 45, 75, 130, 250, 500, 750, 1000 });

			accuracyTable = new int[] { 15, 13, 11, 9, 7, 6, 5, 4, 3, 2, 1 };
			
			fireRateTable = new float[] {
				2f, 2f, 2f, 2f, 2f,
				2f, 2f, 2f, 2f, 2f,
				2f };

			damageTable = new int[]
				{ 2600, 3400, 4400, 5600, 7600, 10000, 13000, 16400, 20000, 24400, 30000 };
		}
	}
}
