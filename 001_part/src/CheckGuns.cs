/// <summary>
/// Called right before a level loads: clears X's gun flags so the next level starts with both
/// default guns.
/// </summary>
public class CheckGuns {
	public static void be() {
		X.haveGun = false;
		X.haveGunLeft = false;
		X.haveGunRight = false;
		X.isGunSelected = false;
	}
}
