using System;

namespace Melrotor
{
	[ Serializable ]
	public class Laser : MiscBase
	{
		public Laser()
		{
			miscType = MiscType.Laser;
			// Level 1 equals MAX_ITEM_LEVEL, so CanUpgrade is false and the shop offers only the
			// unlock.
			upgradeLevel = 1;
			
			// The upgrade cost arrays remain empty because this item cannot
			// be upgraded, it is used for unlock only
		}
		
		public override string GetUpgradeText(bool includeScrapCost)
		{
			return GetUpgradeText("menu.gear.laser1", "menu.gear.laser2", null, null, includeScrapCost);
		}
	}
}
