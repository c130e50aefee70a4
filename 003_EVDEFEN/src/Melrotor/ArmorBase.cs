using UnityEngine;
using System.Text;

namespace Melrotor
{
	[System.Serializable]
    public class ArmorBase
    {
		/// <summary>
		/// Armor has a single level; CanUpgrade also always returns false.
		/// </summary>
		public const int MAX_ITEM_LEVEL = 1;

		/// <summary>
		/// The comment calls this ID unique and important; it defaults to 0 and nothing in this
		/// class sets it.
		/// </summary>
		public int armorID = 0; // Unique ID for each 'item type/level' in game. Important.

        public ArmorType armorType = ArmorType.Plate;
        
        public int upgradeLevel = 0;
		
		public override string ToString () {
			return string.Format ("Armor={0}",armorType);
		}
        
        #region Scrap Related
		
        /// <summary>
        /// Gets the unlock cost mechanical.
        /// </summary>
        public int GetUnlockCostMechanical()
        {
            int ret = 0;
            if (ArmorType.Plate == armorType)
            {
                ret = 0;
            }
            return ret;
        }
        
        /// <summary>
        /// Gets the unlock cost electrical.
        /// </summary>
        public int GetUnlockCostElectrical()
        {
            int ret = 0;
            if (ArmorType.Plate == armorType)
            {
                // Plate costs 500 electrical and no mechanical scrap to unlock.
                ret = 500;
            }

            return ret;
        }
        
        /// <summary>
        /// Should the armor type have an Unlock button.
        /// </summary>
        /// <returns><c>true</c>, if unlock was caned, <c>false</c> otherwise.</returns>
        public virtual bool CanUnlock()
        {
            // An item counts as unlockable exactly when it has a cost above zero.
            return (this.GetUnlockCostMechanical () > 0) || 
                (this.GetUnlockCostElectrical () > 0);
        }
		
		/// <summary>
		/// Should the armor type have an Upgrade button.
		/// </summary>
		/// <returns><c>true</c>, if upgrade was caned, <c>false</c> otherwise.</returns>
		public bool CanUpgrade()
        {
			return false;
		}
		
		/// <summary>
        /// Has enough scrap to unlock this armor type?.
        /// </summary>
        /// <returns><c>true</c>, if for unlock was scraped, <c>false</c> otherwise.</returns>
        public bool HasScrapForUnlock()
        {
            bool ret = false;
            // Returns false for items with no cost, even though the player owes nothing for them.
            if(CanUnlock ())
            {
                ret = (ScrapScoring.GetMechanical () >= GetUnlockCostMechanical ()) && 
                    (ScrapScoring.GetElectrical () >= GetUnlockCostElectrical ());
            }

            return ret;
        }

        #endregion
		
		/// <summary>
		/// The base returns an empty string, and subclasses supply the localized keys and values.
		/// </summary>
		public virtual string GetUpgradeText(bool includeScrapCost)
		{
			return string.Empty;
		}

		#region Protected Helper
		
		/// <summary>
		/// Gets the upgrade text.
		/// </summary>
		/// <returns>The upgrade text.</returns>
		/// <param name="line1Key">Line1 key.</param>
		/// <param name="line2Key">Line2 key.</param>
		/// <param name="basicValue">Basic value.</param>
		/// <param name="upgradedValue">Upgraded value.</param>
		/// <param name="includeScrapCost">If set to <c>true</c> include scrap cost.</param>
		protected string GetUpgradeText(string line1Key, string line2Key, string basicValue, string upgradedValue, bool includeScrapCost)
		{
			if (!this.CanUpgrade())
			{
				// Things get wonky when we say upgrade a weapon that can't be upgraded.
				// Sometimes we enter this routine from clicking on "upgrade" as a previously null weapon,
				// so we want it to look "bought" so we set the upgraded values to current, and show "complete".
				basicValue = upgradedValue;
			}
			StringBuilder builder = new StringBuilder();
			builder.Append(Localizer.Get("menu.gear.basic")).Append("\n");
			builder.Append(Localizer.Get("menu.gear.level", upgradeLevel)).Append("\n");
			builder.Append(Localizer.Get(line1Key)).Append("\n");
            // An empty value uses the line2 key with no format argument.
            if (string.IsNullOrEmpty(basicValue))
			{
                builder.Append(Localizer.Get(line2Key));
			}
			else
			{
                builder.Append(Localizer.Get(line2Key, basicValue));
			}
			builder.Append("\n\n");
			// Unlockable or upgradable items show a second block. Any other item shows only the
			// "full upgrade" line.
			if (this.CanUnlock()||this.CanUpgrade())
			{
				int upgradedLevel = upgradeLevel + 1;
                if (this.CanUpgrade())
				{
                    builder.Append(Localizer.Get("menu.gear.upgraded")).Append("\n");
                    builder.Append(Localizer.Get("menu.gear.level", upgradedLevel)).Append("\n");
                    builder.Append(Localizer.Get(line1Key)).Append("\n");
                    builder.Append(Localizer.Get(line2Key, upgradedValue));
				}
				else if (upgradeLevel == 1  && includeScrapCost)
				{
                    builder.Append("\n\n").Append(Localizer.Get("menu.weapon.full.upgr"));
				}
				else
				{
					builder.Append("\n\n\n");
				}
				int electricUpgradeCost = 0;
				int mechanicalUpgradeCost = 0;
				// With includeScrapCost true, the costs stay 0 because upgrade cost is 0. So the
				// cost lines show only when includeScrapCost is false, using the unlock costs.
				if (includeScrapCost)
				{
					if (this.CanUpgrade())
					{
						electricUpgradeCost = 0;
						mechanicalUpgradeCost = 0;
					}
				}
				else
				{
					electricUpgradeCost = this.GetUnlockCostElectrical();
					mechanicalUpgradeCost = this.GetUnlockCostMechanical();
				}
				
				if(electricUpgradeCost > 0 || mechanicalUpgradeCost > 0) {
                    
                    // had to do this because any underscores in localized strings also appear underlined
                    string scrapSpacerLocalization = Localizer.Get("menu.weapon.scrap.spacer").Replace('_', ' ');
                    
					builder.Append("\n\n");
                    // Each line formats the cost against the player's current scrap. For plate
                    // armor this is 500 against the electrical balance.
                    builder.Append(string.Format (scrapSpacerLocalization, electricUpgradeCost, ScrapScoring.GetElectrical ()));
					builder.Append("\n\n");
                    builder.Append(string.Format (scrapSpacerLocalization, mechanicalUpgradeCost, ScrapScoring.GetMechanical ()));

				}
				
			}
			else
			{
                builder.Append(Localizer.Get("menu.weapon.full.upgr"));
			}
			
			return builder.ToString();
		}
		
		#endregion	
    }
}
