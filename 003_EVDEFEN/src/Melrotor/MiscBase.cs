/*
 * Base for non-weapon gear: it holds a MiscType and a level from 0 to MAX_ITEM_LEVEL, fixed unlock
 * costs by type, and per-level upgrade costs that a subclass constructor supplies through the
 * protected setters, which scale them. The Has* checks compare costs with the totals in
 * ScrapScoring, and subclasses override GetUpgradeText to feed their keys and values into the
 * protected builder.
 */
using System;
using System.Text;
using UnityEngine;

namespace Melrotor
{
	[ Serializable]
	public class MiscBase
	{
		/// <summary>
		/// With a cap of 1 there are two levels, 0 and 1, so CanUpgrade holds only at level 0.
		/// </summary>
		public const int MAX_ITEM_LEVEL = 1;
		
		// Base MiscBase attributes.
		public int miscID;
		public MiscType miscType;
		
		// current upgradable attributes.
		public int upgradeLevel;
		/// <summary>
		/// Entry i is the cost of going from level i to i+1; left empty, as for items whose
		/// constructors never set costs, SetUpgradeLevel refuses every change.
		/// </summary>
		private int[] upgradeCostMechanical = new int[] { };
		private int[] upgradeCostElectrical = new int[] { };
		
		// Base MiscBase methods.
		public MiscBase()
		{
		}
		
		// Upgrading methods.
		public void SetUpgradeLevel(int newLevel)
		{
			// Without mechanical costs the level stays as the constructor set it.
			if (upgradeCostMechanical.Length == 0)
				return;
			
			if (newLevel >= 0 && newLevel <= MAX_ITEM_LEVEL)
			{
				upgradeLevel = newLevel;
			}
			else
			{
				Debug.LogError("Unable to SetUpgradeLevel " + newLevel + " for " + this);
			}
		}

		public int GetUnlockCostMechanical()
		{
			switch (miscType)
			{
				case MiscType.Laser:
					return 0;

				case MiscType.Radar:
					return 25;

				case MiscType.ScrapeX:
					return 30;

				case MiscType.Frame:
					return 20;

				case MiscType.Storage:
					return 10;
					
				default:
					return 0;
			}
		}

		public int GetUnlockCostElectrical()
		{
			switch (miscType)
			{
				case MiscType.Laser:
					return 25;

				case MiscType.Radar:
					return 0;

				case MiscType.ScrapeX:
					return 30;

				case MiscType.Frame:
					return 20;

				case MiscType.Storage:
					return 10;
					
				default:
					return 0;
			}
		}
		
		/// <summary>
		/// A type whose two unlock costs are both 0 counts as not unlockable, so HasScrapForUnlock
		/// returns false and no unlock cost lines are shown.
		/// </summary>
		public virtual bool CanUnlock()
		{
			return GetUnlockCostMechanical() > 0 || GetUnlockCostElectrical() > 0;
		}

		public int getUpgradeCostMechanical(int upgradeLevel)
		{
			if (upgradeLevel < 0 || upgradeLevel >= upgradeCostMechanical.Length)
				return 0;

			return upgradeCostMechanical[upgradeLevel];
		}

		public int getUpgradeCostElectrical(int upgradeLevel)
		{
			if (upgradeLevel < 0 || upgradeLevel >= upgradeCostElectrical.Length)
				return 0;
				
			return upgradeCostElectrical[upgradeLevel];
		}
		
		public bool CanUpgrade()
		{
			return upgradeLevel < MAX_ITEM_LEVEL;
		}
		
		/// <summary>
		/// Both totals must cover the step from the current level; at the cap the answer is false
		/// without reading the arrays.
		/// </summary>
		public bool HasScrapForUpgrade()
		{
			if (CanUpgrade())
			{
				return ScrapScoring.GetMechanical() >= upgradeCostMechanical[upgradeLevel]
					&& ScrapScoring.GetElectrical() >= upgradeCostElectrical[upgradeLevel];
			}
			else
			{
				return false;
			}
		}
		
		public bool HasScrapForUnlock()
		{
			if (CanUnlock())
			{
				return ScrapScoring.GetMechanical() >= GetUnlockCostMechanical()
					&& ScrapScoring.GetElectrical() >= GetUnlockCostElectrical();
			}
			else
			{
				return false;
			}
		}
		
		public virtual string GetUpgradeText(bool includeScrapCost)
		{
			return string.Empty;
		}
		
		/// <summary>
		/// At the cap the upgraded value replaces the basic one so the current block shows the
		/// reached figure; with an empty value line2Key is looked up without an argument.
		/// </summary>
		protected string GetUpgradeText(string line1Key, string line2Key, 
										string basicValue, string upgradedValue,
									    bool includeScrapCost)
		{
			if (!CanUpgrade())
				basicValue = upgradedValue;
		
			StringBuilder upgradeText = new StringBuilder();
			upgradeText.Append(Localizer.Get("menu.gear.basic")).Append("\n");
			upgradeText.Append(Localizer.Get("menu.gear.level", upgradeLevel)).Append("\n");
			upgradeText.Append(Localizer.Get(line1Key)).Append("\n");
			if (string.IsNullOrEmpty(basicValue))
				upgradeText.Append(Localizer.Get(line2Key));
			else
				upgradeText.Append(Localizer.Get(line2Key, basicValue));
			upgradeText.Append("\n\n");
			
			if ((CanUnlock() || CanUpgrade()))
			{
				int nextLevel = upgradeLevel + 1;
					
				if (CanUpgrade())
				{
					upgradeText.Append(Localizer.Get("menu.gear.upgraded")).Append("\n");
					upgradeText.Append(Localizer.Get("menu.gear.level", nextLevel)).Append("\n");
					upgradeText.Append(Localizer.Get(line1Key)).Append("\n");
					upgradeText.Append(Localizer.Get(line2Key, upgradedValue));
				}
				else if (upgradeLevel == MAX_ITEM_LEVEL && includeScrapCost) // CanUpgrade() == false
				{
					upgradeText.Append("\n\n").Append(Localizer.Get("menu.weapon.full.upgr"));
				}
				else
				{
					upgradeText.Append("\n\n\n");
				}

				int electricalScrap = 0;
				int mechanicalScrap = 0;
				
				// In upgrade mode the cost is that of the next step, or 0 at the cap; otherwise
				// the unlock costs are shown. ScrapeX at level 0 with the percent at 100 shows 500
				// and 500.
				if (includeScrapCost)
				{
					if (CanUpgrade())
					{
						electricalScrap = upgradeCostElectrical[upgradeLevel];
						mechanicalScrap = upgradeCostMechanical[upgradeLevel];
					}
				}
				else
				{
					electricalScrap = GetUnlockCostElectrical();
					mechanicalScrap = GetUnlockCostMechanical();						
				}
				
				if (electricalScrap > 0 || mechanicalScrap > 0)
				{
					// Underscores in the localized format become spaces; each line gets the cost
					// and the player's current total, electrical first.
					string SPACER = Localizer.Get("menu.weapon.scrap.spacer").Replace('_',' ');
				
					upgradeText.Append("\n\n");
					upgradeText.Append(string.Format(SPACER, electricalScrap, ScrapScoring.GetElectrical()));
					upgradeText.Append("\n\n");
					upgradeText.Append(string.Format(SPACER, mechanicalScrap, ScrapScoring.GetMechanical()));
				}
			}
			else
			{
				upgradeText.Append(Localizer.Get("menu.weapon.full.upgr"));
			}
			
			return upgradeText.ToString();
		}
		
		public override string ToString ()
    	{
			return string.Format("{0} lvl={1}", miscType, upgradeLevel);
    	}
    	
    	/// <summary>
    	/// Copies the given costs and, unless the percent is 100, divides each by the integer 100 /
    	/// percent: at 50 the divider is 2, so 500 becomes 250.
    	/// </summary>
    	protected void setUpgradeCostMechanical(int[] upgradeCosts)
    	{
			upgradeCostMechanical = new int[upgradeCosts.Length];
			if (upgradeCosts.Length > 0)
			{
				Array.Copy(upgradeCosts, upgradeCostMechanical, upgradeCosts.Length);
				
				if (EVDEFEN.GameConstants.UPGRADE_GEAR_SCRAP_COST_PERCENT != 100)
				{
					adjustArrayValues(ref upgradeCostMechanical,
									  (100 / EVDEFEN.GameConstants.UPGRADE_GEAR_SCRAP_COST_PERCENT));
				}
			}
    	}
    	
    	protected void setUpgradeCostElectrical(int[] upgradeCosts)
    	{
			upgradeCostElectrical = new int[upgradeCosts.Length];
			if (upgradeCosts.Length > 0)
			{
				Array.Copy(upgradeCosts, upgradeCostElectrical, upgradeCosts.Length);
				
				if (EVDEFEN.GameConstants.UPGRADE_GEAR_SCRAP_COST_PERCENT != 100)
				{
					adjustArrayValues(ref upgradeCostElectrical,
									  (100 / EVDEFEN.GameConstants.UPGRADE_GEAR_SCRAP_COST_PERCENT));
				}
			}
    	}
    	
		/// <summary>
		/// Integer division rounds down and any result of 0 or less is raised to 1, so no scaled
		/// step is free.
		/// </summary>
		private void adjustArrayValues(ref int[] array, int divider)
		{
			for (int i = 0; i < array.Length; i++)
			{
				array[i] /= divider;
				if (array[i] <= 0)
					array[i] = 1;
			}
		}
	}
}
