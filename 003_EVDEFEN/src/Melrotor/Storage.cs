/*
 * One-step misc gear: upgrading costs 250 of each scrap before scaling, and the text shows 1.0
 * before, 1.5 after.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class Storage : MiscBase
	{
		public Storage()
		{
			miscType = MiscType.Storage;
			upgradeLevel = 0;
			setUpgradeCostMechanical(new int[] { 250 });
			setUpgradeCostElectrical(new int[] { 250 });
		}
		
		public override string GetUpgradeText(bool includeScrapCost)
		{
			return GetUpgradeText("menu.gear.storage1", "menu.gear.storage2", "1.0", "1.5", includeScrapCost);
		}
	}
}
