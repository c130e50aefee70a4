namespace Melrotor
{
	/// <summary>
	/// Armor kinds; Inventory.GetArmorType adds 10, so Plate is SubItemType.Plate.
	/// </summary>
	public enum ArmorType
	{
		Plate,
	}
}
