/*
 * Level-6 link screen: shows story.sanity, loads Level_5 and on done sets StoryGUIlvl0.showGUI
 * instead of the base hook.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUILinkLevel06 : StoryGUILinkLevel01 {
	public StoryGUILinkLevel06() : base() {}
	
	public override void Awake() {
		ActiveLevel = 6;
		StoryKey = "story.sanity";
		NextLevel = "Level_5";
	}
	
	protected override void ShowGUI() {
		StoryGUIlvl0.showGUI = true;
	}
}
