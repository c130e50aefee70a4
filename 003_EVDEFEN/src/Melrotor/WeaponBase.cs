/*
 * Base for weapons: it holds a WeaponType, a dual-wield flag, the live firing stats and per-level
 * tables that each subclass constructor fills. SetUpgradeLevel copies a level's accuracy, fire
 * rate and damage from those tables into the live fields, and GetUpgradeText reads the same tables
 * to show the current and next level. Unlock costs are fixed per type, upgrade costs come from
 * arrays scaled when set, and the Has* checks compare both with the totals in ScrapScoring. The
 * attribute mask is derived from the dual-wield flag alone.
 */
using System;
using System.Text;
using UnityEngine;

namespace Melrotor
{
	[ Serializable ]
	public class WeaponBase
	{
		/// <summary>
		/// The tables need an entry at index 10 as well, since the upgrade text reads level + 1
		/// while the level is below this cap.
		/// </summary>
		public const int MAX_WEAPON_LEVEL = 10;
		
		// Base attributes.
		public int weaponID;
		public WeaponType weaponType;
		
		// Attributes.
		public bool dualWield;
		
		// base attributes
		public int range;
		public int damage;
		public float fireRate;
		public float rangeReducer;
		public bool longReload;
		public int shootSound;
		public int shootingBullet;
		
		// current upgradable attributes.
		public int upgradeLevel;
		public string baseName;
		public string extensionName;
		public string bulletName;
		public int rounds;
		public int maxRounds;
		public int shootForce;
		public float accuracy;
		
		// Set dynamically.
		[ NonSerialized]
		protected float nextFire;
		
		[ NonSerialized]
		public float bulletDestroyTime;
		
		/// <summary>
		/// Indexed by level; its length bounds SetUpgradeLevel, and the fire-rate and damage tables
		/// are read at the same index.
		/// </summary>
		public int[] accuracyTable;
		public float[] fireRateTable;
		/// <summary>
		/// Stored as damage times 100; see SetUpgradeLevel for the conversion.
		/// </summary>
		protected int[] damageTable;
		private int[] upgradeCostMechanical;
		private int[] upgradeCostElectrical;
		
		// Base weapon methods.
		public WeaponBase(WeaponType weaponType, bool singleWield)
		{
			this.weaponType = weaponType;
			// The constructor flag means single wield, so it is stored inverted: false gives a
			// dual-wield weapon.
			dualWield = !singleWield;
		}
		
		public bool isSingleWield
		{
			get {
				return !dualWield;
			}
		}
		
		public bool isDualWield
		{
			get {
				return dualWield;
			}
		}
		
		public int getWeaponType()
		{
			return (int)weaponType;
		}
		
		public int GetAttributes()
		{
			int attr = 0;
			if (isDualWield)
			{
				attr = attr | (int)WeaponAttribute.DUAL_WIELD; // bit value = 1
			}
			return attr;
		}
		
		/// <summary>
		/// Reads back only the DUAL_WIELD bit; any other bit in the mask is dropped.
		/// </summary>
		public void SetAttributes(int attributes)
		{
			dualWield = (attributes & (int)WeaponAttribute.DUAL_WIELD) == (int)WeaponAttribute.DUAL_WIELD;
		}
		
		public bool HasAttribute(WeaponAttribute attribute)
		{
			int attributes = GetAttributes();
			
			bool hasAttribute = (attributes & (int)attribute) == (int)attribute;
			
			return hasAttribute;
		}

		public void SetAttribute(WeaponAttribute attribute)
		{
			int oldAttributes = GetAttributes();

			// Writes back only on change; bits other than DUAL_WIELD do not persist because
			// SetAttributes reads only that bit.
			int attributes = oldAttributes | (int)attribute;
			
			if (attributes != oldAttributes)
			{
				SetAttributes(attributes);
			}
		}

		public void RemoveAttribute(WeaponAttribute attribute)
		{
			int oldAttributes = GetAttributes();
		
			int attributes = oldAttributes & ~(int)attribute;
			
			if (attributes != oldAttributes)
			{
				SetAttributes(attributes);
			}
		}
				
		// Upgrading methods.
		public void SetUpgradeLevel(int newLevel)
		{
			if (newLevel >= 0 && newLevel < accuracyTable.Length)
			{
				upgradeLevel = newLevel;
				accuracy = accuracyTable[newLevel];
				fireRate = fireRateTable[newLevel];
				// Converts the stored value to whole damage, truncating: MK108G level 1 holds 450,
				// so damage becomes 4.
				damage = (int)(damageTable[newLevel] / 100f);
			}
			else
			{
				Debug.LogError("Unable to SetUpgradeLevel " + newLevel + " for " + this);
			}
		}
		
		public int GetUpgradeLevel()
		{
			return upgradeLevel;
		}
		
		public int[] GetUpgradeCostMechanical()
		{
			return upgradeCostMechanical;
		}

		public int[] GetUpgradeCostElectrical()
		{
			return upgradeCostElectrical;
		}
		
		/// <summary>
		/// Both costs 0, as for MK108G, means CanUnlock is false and the unlock lines are not
		/// shown.
		/// </summary>
		public int GetUnlockCostMechanical()
		{
			switch (weaponType)
			{
				case WeaponType.MK108G:
					return 0; // Starter weapon

				case WeaponType.RO88:
					return 150;

				case WeaponType.Detoc:
					return 0;

				case WeaponType.MPx3:
					return 2500;

				case WeaponType.Plasma01:
					return 0;

				case WeaponType.CoreD:
					return 0;

				default:
					return 0;
			}
		}

		public int GetUnlockCostElectrical()
		{
			switch (weaponType)
			{
				case WeaponType.MK108G:
					return 0;

				case WeaponType.RO88:
					return 0;

				case WeaponType.Detoc:
					return 50;

				case WeaponType.MPx3:
					return 0;

				case WeaponType.Plasma01:
					return 500;

				case WeaponType.CoreD:
					return 1000;

				default:
					return 0;
			}
		}
		
		public bool CanUnlock()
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
			return upgradeLevel < MAX_WEAPON_LEVEL;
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
		
		public string GetUpgradeText(bool includeScrapCost)
		{
			// CoreD's shown damage is multiplied up: at level 0, 450 / 100 / 1.5 = 3, times
			// 86.666667 shows 260.
			float HEROIC_DAMAGE_DIVIDER = 86.666667f;

			StringBuilder upgradeText = new StringBuilder();
				
			// Shown damage is the table value over 100, divided by fireRate; accuracy is 100 minus
			// three times the table value. RO88 at level 0: 200 / 100 / 0.1 = 20 damage, 100 - 3 ×
			// 20 = 40 %.
			float level_damage = damageTable[upgradeLevel] / 100f / fireRateTable[upgradeLevel];
			int level_accuracy = 100 - (3 * accuracyTable[upgradeLevel]);
			
			// Convert heroic damage numbers into human levels
			if (weaponType == WeaponType.CoreD)
				level_damage *= HEROIC_DAMAGE_DIVIDER;
			
			// Passes the level and the level times 10, so level 3 shows 3 and 30.
			upgradeText.Append(Localizer.Get("menu.weapon.cur.level", upgradeLevel, upgradeLevel * MAX_WEAPON_LEVEL)).Append("\n");
			upgradeText.Append(Localizer.Get("menu.weapon.accuracy", level_accuracy)).Append("%\n");
			upgradeText.Append(Localizer.Get("menu.weapon.damage", (int)level_damage)).Append("\n");

			upgradeText.Append("\n\n");

			if (CanUnlock() || CanUpgrade())
			{
				int nextLevel = upgradeLevel + 1;
				
				if (CanUpgrade())
				{
					float next_level_damage = damageTable[nextLevel] / 100f / fireRateTable[nextLevel];
					int next_level_accuracy = 100 - (3 * accuracyTable[nextLevel]);

					// Convert heroic damage numbers into human levels
					if (weaponType == WeaponType.CoreD)
						next_level_damage *= HEROIC_DAMAGE_DIVIDER;

					upgradeText.Append(Localizer.Get("menu.weapon.next.level", nextLevel)).Append("\n");
					upgradeText.Append(Localizer.Get("menu.weapon.accuracy", next_level_accuracy)).Append("%\n");
					upgradeText.Append(Localizer.Get("menu.weapon.damage", (int)next_level_damage));
				}
				else if (upgradeLevel == MAX_WEAPON_LEVEL && includeScrapCost) // CanUpgrade() == false
				{
					upgradeText.Append("\n\n").Append(Localizer.Get("menu.weapon.full.upgr"));
				}
				else
				{
					upgradeText.Append("\n\n");
				}

				int electricalScrap = 0;
				int mechanicalScrap = 0;
				
				// In upgrade mode the cost is that of the next step, or 0 at the cap; otherwise
				// the unlock costs for this type are shown.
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
					string SPACER = Localizer.Get("menu.weapon.scrap.spacer").Replace('_',' ');
				
					upgradeText.Append("\n\n\n");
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
			// Formats as type, a [D] mark when dual-wield, and level, e.g. MK108G[D] lvl=0.
			return string.Format("{0}{1} lvl={2}",
								 weaponType,
								 dualWield ? "[D]" : string.Empty,
								 upgradeLevel);
    	}
		
    	/// <summary>
    	/// Copies the given costs and, unless the percent is 100, divides each by the integer 100 /
    	/// percent; at 50 the divider is 2, so 800 becomes 400.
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
    	
		private void adjustArrayValues(ref int[] array, int divider)
		{
			for (int i = 0; i < array.Length; i++)
			{
				// Integer division rounds down, and results of 0 or less are raised to 1, so a
				// step of 1 stays 1 at any divider.
				array[i] /= divider;
				if (array[i] <= 0)
					array[i] = 1;
			}
		}
	}
}
