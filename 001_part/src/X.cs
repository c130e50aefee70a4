/*
 * A plain class rather than a component, holding four static gun flags that all start false and
 * are shared program-wide.
 */
using UnityEngine;

[System.Serializable]
public class X  {
	
	[System.NonSerialized]
	public static bool haveGun = false;
	
	[System.NonSerialized]
	public static bool haveGunRight = false;
	
	[System.NonSerialized]
	public static bool haveGunLeft = false;
	
	[System.NonSerialized]
	public static bool isGunSelected = false;

}
