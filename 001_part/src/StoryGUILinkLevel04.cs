/*
 * Level-4 link screen: shows story.despair, loads Level_3 and on done sets StoryGUIlvl0.showGUI
 * instead of the base hook.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUILinkLevel04 : StoryGUILinkLevel01 {
	public StoryGUILinkLevel04() : base() {}
	
	public override void Awake() {
		ActiveLevel = 4;
		StoryKey = "story.despair";
		NextLevel = "Level_3";
	}
	
	protected override void ShowGUI() {
		StoryGUIlvl0.showGUI = true;
	}
}
