using UnityEngine;

namespace Melrotor
{
	[System.Serializable]
    public class Armor : ArmorBase
    {
		/// <summary>
		/// Plate armor starts at upgrade level 1, which is the level GetUpgradeText checks before
		/// it shows the fully upgraded line.
		/// </summary>
		public Armor() : base()
		{
			armorType = ArmorType.Plate;
		    this.upgradeLevel = 1;
		}

        /// <summary>
        /// Gets the upgrade text.
        /// </summary>
        /// <returns>The upgrade text.</returns>
        /// <param name="includeScrapCost">If set to <c>true</c> include scrap cost.</param>
        public override string GetUpgradeText(bool includeScrapCost)
        {           
            // CanUpgrade is always false, so the basic value is replaced with the upgraded one.
            // Both values are "50" here anyway.
            return GetUpgradeText("menu.armor.plate1", "menu.armor.plate2", "50", "50", includeScrapCost);
        }
	}
}
