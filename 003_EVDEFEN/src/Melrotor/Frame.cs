/*
 * A Frame misc item that starts at level 0, has upgrade costs of 250 mechanical and 250 electrical
 * scrap, and shows 1.0 as its basic value and 1.5 as its upgraded value.
 */
using UnityEngine;

namespace Melrotor
{
    [System.Serializable]
    public class Frame : MiscBase
    {
        public Frame () : base()
        {
            miscType = MiscType.Frame;
            upgradeLevel = 0;
            setUpgradeCostMechanical(new int[]{250});
            setUpgradeCostElectrical (new int[]{250});
        }
        
        /// <summary>
        /// Gets the upgrade text.
        /// </summary>
        public override string GetUpgradeText(bool includeScrapCost)
        {
            return GetUpgradeText("menu.gear.frame1", "menu.gear.frame2", "1.0", "1.5", includeScrapCost);
        }
    }
}
