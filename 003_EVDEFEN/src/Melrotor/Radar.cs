using System;

namespace Melrotor
{
	[ Serializable ]
	public class Radar : MiscBase
	{
		public Radar()
		{
			miscType = MiscType.Radar;
			upgradeLevel = 1;
			
			// The upgrade cost arrays remain empty because this item cannot
			// be upgraded, it is used for unlock only
		}
		
		public override string GetUpgradeText(bool includeScrapCost)
		{
			return GetUpgradeText("menu.gear.radar1", "menu.gear.radar2", null, null, includeScrapCost);
		}
	}
}
