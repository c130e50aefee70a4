/*
 * Level-2 link screen: shows story.in, then loads Level_1 with the base ShowGUI.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUILinkLevel02 : StoryGUILinkLevel01 {
	public StoryGUILinkLevel02() : base() {}

	public override void Awake() {
		ActiveLevel = 2;
		StoryKey = "story.in";
		NextLevel = "Level_1";
	}
}
