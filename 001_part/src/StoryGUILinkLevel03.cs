/*
 * Level-3 link screen: shows story.memories, loads Level_2 and on done sets StoryGUIlvl0.showGUI
 * instead of the base hook.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUILinkLevel03 : StoryGUILinkLevel01 {
	public StoryGUILinkLevel03() : base() {}
	
	public override void Awake() {
		ActiveLevel = 3;
		StoryKey = "story.memories";
		NextLevel = "Level_2";
	}
	
	protected override void ShowGUI() {
		StoryGUIlvl0.showGUI = true;
	}
}
