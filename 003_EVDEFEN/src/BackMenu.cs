/// <summary>
/// The screen ExampleMKStore returns to when its back button closes it (see SetBackMenu).
/// </summary>
public enum BackMenu
{
	PlayingLevel,	// in-game gun menu or HUD: shows the NGUI again
	RotatingMech,	// main menu with the rotating mech: shows the NGUI again
	Launcher,		// scrap guide: SetScrapGuideVisible on the message target
	WeaponGuide,	// upgrade guide: SetGunUpgradeGuideVisible on the message target
	WeaponScreen,	// upgrade screen: StoreClosedForUniversalUpgrade on the message target
}
