/*
 * Link screen to the challenge level. Awake marks the challenge objects and briefing to show and
 * displays an ad banner. The done press switches the in-game HUD on and marks the challenge as the
 * entered level. ActiveLevel -1 leaves the game model's active level unchanged.
 */
using UnityEngine;

using EVDEFEN;

[System.Serializable]
public class StoryGUILinkLevelToChallenge : StoryGUILinkLevel01 {
	public StoryGUILinkLevelToChallenge() : base() {}
	
	public override void Awake() {
		ActiveLevel = -1; // not handled in base class
		StoryKey = "story.you2";
		NextLevel = "Challenge_Level";
		ObjectActivationChallengeLevel.LoadObjects = true;
		StoryGUIlvlChallenge.showGUI = true;
		AdsManager.ShowBanner();
	}
	
	protected override void ShowGUI() {
		ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = false;
		MenuButtonPlayingLevels.showMenuButton = true;
		InGameUI.showGUI = true;
		HealthBarGUI.showHealthBar = true;
		AmmoAmountCounting.showAmmoBar = true;
		HealthAmountCounting.showHealthBar = true;
		LoadingScreen.showGUI = true;
		
		// Afterwards only the challenge entry flag is true; the level flags 00 to 05 are all
		// cleared.
		HealthAmountCounting.enteredLevelChallenge = true;
		HealthAmountCounting.enteredLevel00 = false;
		HealthAmountCounting.enteredLevel01 = false;
		HealthAmountCounting.enteredLevel02 = false;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
	}
}
