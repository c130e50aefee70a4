/*
 * Wraps one weapon, armor or misc piece under an itemType tag; each typed constructor sets the tag
 * and only its matching field, and ToString forwards to that field, sending any tag other than
 * Weapon or Misc to armor.
 */
using System;

namespace Melrotor
{
	[ Serializable ]
	public class Item
	{
		public int itemID;
		
		public ItemType itemType;
		
		public WeaponBase weapon;
		public ArmorBase armor;
		public MiscBase misc;
		
		public Item()
		{
		}
		
		public Item(WeaponBase weapon)
		{
			itemType = ItemType.Weapon;
			this.weapon = weapon;
		}
		
		public Item(ArmorBase armor)
		{
			itemType = ItemType.Armor;
			this.armor = armor;
		}
		
		public Item(MiscBase misc)
		{
			itemType = ItemType.Misc;
			this.misc = misc;
		}
		
		public override string ToString ()
    	{
        	switch (itemType) {
	        case ItemType.Weapon:
				return weapon.ToString();

			case ItemType.Misc:
				return misc.ToString();
				
	        default:
				return armor.ToString();
	        }
    	}
	}
}
