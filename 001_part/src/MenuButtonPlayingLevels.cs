/*
 * Holds one static flag, showMenuButton, which starts true and is shared program-wide; Main is
 * empty.
 */
using UnityEngine;

[System.Serializable]
public class MenuButtonPlayingLevels : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool showMenuButton = true;

	public virtual void Main() {
	}
}
