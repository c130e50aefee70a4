using UnityEngine;
using Serialization;
using System.IO;
using System.Collections.Generic;
using System;

namespace Melrotor
{
    /// <summary>
    /// Player inventory, holding at most one item per type. Every new inventory starts with the
    /// MK108G weapon.
    /// </summary>
    [System.Serializable()]
    public class Inventory
    {
        public bool test = true;

        /// <summary>
        /// List of items
        /// </summary>
        private List<Item> items = new List<Item>();

        public Inventory()
        {
            AddItemToInventory(
                Inventory.InstantiateItem(Inventory.GetWeaponType(WeaponType.MK108G),0),0);
        }

        #region Get Type, for legacy code.

        /// <summary>
        /// Sub-item codes come in bands. Weapons use their own value, armor adds 10 and misc adds
        /// 20, so plate armor at 0 becomes 10.
        /// </summary>
        public static SubItemType GetWeaponType(WeaponType type)
        {
            return (SubItemType)type;
        }

        public static SubItemType GetArmorType(ArmorType type)
        {
            return (SubItemType)(10+(int)type);
        }

        public static SubItemType GetMiscType(MiscType type)
        {
            return (SubItemType)(20+(int)type);
        }

        #endregion
        /// <summary>
        /// Adds the item to inventory.
        /// </summary>
        /// <param name='item'>
        /// Item.
        /// </param>
        public void AddItemToInventory(Item item, int attributes)
        {
            bool found = false;
            
            // First look for existing item that matches what we want to add
            for (int i = 0; i < items.Count; i++)
            {
                Item existingItem = items [i];
                // Items are matched by type and subtype, so adding a duplicate updates the
                // existing entry and does not add a second one.
                if (existingItem.itemType == item.itemType)
                {
                    if (ItemType.Weapon == item.itemType)
                    {
                        found = (item.weapon.weaponType == existingItem.weapon.weaponType);

                        // Update level to higher, if in future we sell *this* weapon.
                        // Most times this should be the case. unless we built from scratch or sideloaded.
                        if (found && (item.weapon.upgradeLevel > existingItem.weapon.upgradeLevel))
                        {
                            existingItem.weapon.SetUpgradeLevel (item.weapon.upgradeLevel);
                        }

                    }
                    else if (ItemType.Armor == item.itemType)
                    {
                        found = (item.armor.armorType == existingItem.armor.armorType);
                    }
                    else if (ItemType.Misc == item.itemType)
                    {
                        found = (item.misc.miscType == existingItem.misc.miscType);
                        
                        if (found && (item.misc.upgradeLevel > existingItem.misc.upgradeLevel))
                        {
                            existingItem.misc.SetUpgradeLevel (item.misc.upgradeLevel);
                        }
                    }

                    if (found)
                    {
                        item = existingItem;
                        break;
                    }
                }

            }

            if (!found)
            {
                // Save inventory IDs, make sure they're sequential, and cover all items. Just a good measure rather than worrying we missed an instance where we gave id is zero.
                item.itemID = items.Count + 1;
                items.Add(item);
            }
            // The attributes go to the stored item. When a duplicate was found, that is the
            // existing entry in the list.
            if (attributes > 0 && item.itemType == ItemType.Weapon)
            {
                item.weapon.SetAttributes (attributes);
            }
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns>
        /// The list of objects in the inventory.
        /// </returns>
        public List<Item> GetAll()
        {
            // Returns the live list, so changes the caller makes alter the inventory.
            return items;
        }

        public WeaponBase GetWeaponByType(WeaponType type)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item item = items [i];
                if (item.itemType == ItemType.Weapon && item.weapon.weaponType == type)
                {
                    return item.weapon;
                }
            }
            return null;
        }

        public MiscBase GetMiscByType(MiscType type)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item item = items [i];
                if (item.itemType == ItemType.Misc && item.misc.miscType == type)
                {
                    return item.misc;
                }
            }
            return null;
        }

        public ArmorBase GetArmorByType(ArmorType type)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item item = items [i];
                if (item.itemType == ItemType.Armor && item.armor.armorType == type)
                {
                    return item.armor;
                }
            }
            return null;
        }

        /// <summary>
        /// Check to see if weapon type is unlocked.
        /// </summary>
        /// <returns><c>true</c>, if weapon type unlocked, <c>false</c> otherwise.</returns>
        public bool HasWeaponType(WeaponType type)
        {
            bool ret = false;
            if (GetWeaponByType(type) != null)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Check to see if misc type is unlocked.
        /// </summary>
        /// <returns><c>true</c>, if misc type unlocked, <c>false</c> otherwise.</returns>
        public bool HasMiscType(MiscType type)
        {
            bool ret = false;
            if (GetMiscByType(type) != null)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Check to see if armor type is unlocked.
        /// </summary>
        /// <returns><c>true</c>, if armor type unlocked, <c>false</c> otherwise.</returns>
        public bool HasArmorType(ArmorType type)
        {
            bool ret = false;

            if (GetArmorByType(type) != null)
            {
                ret = true;
            }

            return ret;
        }
        
        public void LoadInventory()
        {
            string path = BootLoader.InventoryFileName;
            if (File.Exists(path))
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("Load:" + path);
                }
                // a player data file exists, lets open it
                StreamReader reader = new StreamReader(path);
                // Only the first line is read, so the whole JSON list must sit on one line.
                string data = reader.ReadLine();

                // deserialize the data into a list of items
                items = UnitySerializer.JSONDeserialize<List<Item>>(data);
                reader.Close();
            }

        }

        /// <summary>
        /// Clone the provided Item.
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="other">Other.</param>
        public static Item CloneItem(Item other)
        {
            SubItemType subItemType;
            int upgradeLevel;
            if (other.itemType == ItemType.Weapon)
            {
                subItemType = GetWeaponType(other.weapon.weaponType);
                upgradeLevel = other.weapon.upgradeLevel;
            }
            else if (other.itemType == ItemType.Misc)
            {
                subItemType = GetMiscType(other.misc.miscType);
                upgradeLevel = other.misc.upgradeLevel;
            }
            else
            {
                subItemType = GetArmorType(other.armor.armorType);
                // Armor always clones at level 0, and InstantiateItem does not apply a level to
                // armor.
                upgradeLevel = 0;
            }
            
            // Returns a fresh item of the same subtype and level, with itemID and weapon
            // attributes left unset.
            return Inventory.InstantiateItem(subItemType, upgradeLevel);
        }


        public static Item InstantiateItem(SubItemType type, int upgradeLevel)
        {
            Item item = null;
            switch (type)
            {
            case SubItemType.MK108G:
                {
                    item = new Item(new WeaponMK108G());
                }
                break;
            case SubItemType.RO88:
                {
                    item = new Item(new WeaponRO88());
                }
                break;
            case SubItemType.Detoc:
                {
                    item = new Item(new WeaponDetoc());
                }
                break;
            case SubItemType.MPx3:
                {
                    item = new Item(new WeaponMPx3());
                }
                break;
            case SubItemType.Plasma:
                {
                    item = new Item(new WeaponPlasma01());
                }
                break;
            case SubItemType.CoreD:
                {
                    item = new Item(new WeaponCoreD());
                }
                break;
            case SubItemType.Plate:
                {
                    item = new Item(new Armor());
                }
                break;
            case SubItemType.Laser:
                {
                    item = new Item(new Laser());
                }
                break;
            case SubItemType.Radar:
                {
                    item = new Item(new Radar());
                }
                break;
            case SubItemType.ScrapeX:
                {
                    item = new Item(new ScrapeX());
                }
                break;
            case SubItemType.Frame:
                {
                    item = new Item(new Frame());
                }
                break;
            case SubItemType.Storage:
                {
                    item = new Item(new Storage());
                }
                break;
            default:
                {
                    Debug.LogError("Unknown SubItemType = " + type);
                    // Returns null for unmapped subtypes, and callers such as AddItemToInventory
                    // would throw on it.
                    return null;
                }
            }
            if (item.itemType == ItemType.Weapon)
            {
                item.weapon.SetUpgradeLevel(upgradeLevel);
            }
            else if (item.itemType == ItemType.Misc)
            {
                item.misc.SetUpgradeLevel(upgradeLevel);
            }
            else if (item.itemType == ItemType.Armor)
            {
            }
            
            return item;
        }
    }
}
