/*
 * One-step misc gear: upgrading costs 500 mechanical and 500 electrical before scaling, and the
 * text shows 1.0 before, 2.0 after.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class ScrapeX : MiscBase
	{
		public ScrapeX()
		{
			miscType = MiscType.ScrapeX;
			upgradeLevel = 0;
			setUpgradeCostMechanical(new int[] { 500 });
			setUpgradeCostElectrical(new int[] { 500 });
		}
		
		public override string GetUpgradeText(bool includeScrapCost)
		{
			return GetUpgradeText("menu.gear.scrapex1", "menu.gear.scrapex2", "1.0", "2.0", includeScrapCost);
		}
	}
}
