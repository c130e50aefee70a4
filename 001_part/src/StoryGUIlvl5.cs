/*
 * Holds one static flag, showGUI, which starts true and is shared program-wide; Main is empty.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvl5 : MonoBehaviour {
	
	
[System.NonSerialized]
public static bool showGUI = true;

	public virtual void Main() {
	}
}
