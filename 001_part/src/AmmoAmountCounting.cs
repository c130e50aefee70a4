/*
 * Holds only two static flags, both true at load, shared by all code.
 */
using UnityEngine;

public class AmmoAmountCounting : MonoBehaviour {
	
	public static bool showAmmoBar = true;
	public static bool energyCanonText = true;
}
