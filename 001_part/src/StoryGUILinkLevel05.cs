/*
 * Level-5 link screen: shows story.if, loads Level_4 and on done sets StoryGUIlvl0.showGUI instead
 * of the base hook.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUILinkLevel05 : StoryGUILinkLevel01 {
	public StoryGUILinkLevel05() : base() {}
	
	public override void Awake() {
		ActiveLevel = 5;
		StoryKey = "story.if";
		NextLevel = "Level_4";
	}
	
	protected override void ShowGUI() {
		StoryGUIlvl0.showGUI = true;
	}
}
