/*
 * Builds a minimal challenge-level scene by hand, clicks through the briefing to start the timer,
 * carries two supply blocks to the central processor and lets the timer run out. It then checks
 * the sanity bonus at the level end. Hold imitates standing in a trigger by sending Enter once and
 * then Stay on each frame.
 */
using UnityEngine;
using Xunit;

public class ChallengeLevelTests : TestBase
{
	/// <summary>The player stands in a trigger; OnTriggerStay comes each frame until the object goes away.</summary>
	static void Hold(GameObject player, GameObject target, float seconds)
	{
		Engine.SendTrigger(player, target, "Enter");
		// The loop stops early once the target deactivates, for example when a carried supply is
		// taken away, so no Stay reaches an inactive object.
		for (float t = 0; t < seconds && target.activeSelf; t += Engine.FrameTime) { Engine.SendTrigger(player, target, "Stay"); Engine.Step(); }
	}

	[Fact]
	public void TwoBlocksCarriedThenTheTimerEndsWithTheirBonus()
	{
		Engine.SetLoadedLevel("Challenge_Level");
		Make("BootLoader", typeof(BootLoader));
		Make("GunGuiButtons", typeof(GunGuiButtons));
		// Naming the texture "Ok" lets GUI.ScriptedClick = "Ok" hit the briefing's button.
		OG.OkButtonTexture = new Texture2D(128, 128) { name = "Ok" };
		var root = new GameObject("NGUI");
		var mission = Make("Mission", typeof(MissionMediator));
		mission.transform.parent = root.transform;
		var timer = Make("LabelTimer", typeof(UILabel)).GetComponent<UILabel>();
		timer.transform.parent = mission.transform;
		var ngui = root.AddComponent<InGameNGUI>();
		ngui.codeKeyAmountLabel = Make("CodeKeys", typeof(UILabel)).GetComponent<UILabel>();
		var player = Make("Player", typeof(AudioSource), typeof(Player_Collisions_Challenge_New));
		player.GetComponent<Player_Collisions_Challenge_New>().infoplate = new GameObject("InfoPlate");
		Make("Story", typeof(StoryGUIChallenge)).GetComponent<StoryGUIChallenge>().TacticalAI = new GameObject("TacticalAI");
		Make("LevelEnd", typeof(LevelEndScreen));
		GameModel.GetInstance().SetSanity(50);
		Engine.Run(2);
		GUI.ScriptedClick = "Ok"; // the briefing's done button starts the timer
		Engine.Run(2);
		// The timer has begun counting down from five minutes.
		Assert.Equal("4:59", timer.text);

		Hold(player, new GameObject("Supply1") { tag = "ChallengeProcessorSupply" }, 5);
		Hold(player, new GameObject("Supply2") { tag = "ChallengeProcessorSupply" }, 5);
		Assert.Equal("+20%", ngui.codeKeyAmountLabel.text);
		var central = new GameObject("Central") { tag = "ChallengeProcessorCentral" };
		Hold(player, central, 9);
		Engine.SendTrigger(player, central, "Exit");
		Assert.Equal(2, ngui.CollectedSanityCount);
		// Carried blocks do not yet change sanity; the bonus is applied only when the level ends.
		Assert.Equal(50, GameModel.GetInstance().GetSanity());
		Assert.False(LevelEndScreen.showGUI);

		// 300 seconds carries the count from 4:59 past zero, which ends the level.
		Engine.RunSeconds(300);
		Assert.True(LevelEndScreen.showGUI);
		// 50 plus the +20% shown for the two blocks gives 70.
		Assert.Equal(70, GameModel.GetInstance().GetSanity());
		Assert.Contains("Label 'Sanity : 70%' (250,350,570,80)", GUI.FrameLines);
	}
}
