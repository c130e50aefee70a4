/*
 * Plays a training level to its end trigger and checks the score and story screen. It then presses
 * Done and checks that the next link level loads. Finally it quits and restarts to check that the
 * raised story level and the refilled ammo and health were saved.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : TestBase
{
	[Fact]
	public void TrainingEndShowsTheScoreLoadsTheNextLinkLevelAndSavesTheStoryLevel()
	{
		var model = Restart.Boot();
		// Story level is read after StartLevel so the final assert expects exactly one more.
		model.StartLevel();
		int story = model.GetStoryLevelReached();
		var gunButtons = new GameObject("GunGuiButtons");
		gunButtons.SetActive(false); // the scene's textures are there before Awake
		gunButtons.AddComponent<GunGuiButtons>().BtnWeaponScreen = new Texture2D(167, 76) { name = "Ok" };
		gunButtons.SetActive(true);
		Make("LevelEnd", typeof(LevelEndScreen));
		Make("TGEventProxy", typeof(TGEventProxy));
		var player = Make("Player", typeof(AudioSource));
		player.SetActive(false);
		PlayerCollisionsTests.FillScene(player.AddComponent<Player_Collisions_Practice>());
		player.SetActive(true);
		Engine.Run(2);

		// Health and ammo are lowered so the check after restart shows they were refilled to their
		// maximums.
		model.AddjustCurrentHealth(-40);
		model.SetAmmo(30);
		var end = Make("LevelEnd");
		end.tag = "LevelEnd";
		// Entering the trigger tagged LevelEnd ends the level and shows the end screen.
		Engine.SendTrigger(player, end, "Enter");
		Engine.Run(2);
		Assert.Contains(GUI.FrameLines, l => l.Contains(Localizer.Get("disp.points", 90)));
		Assert.Contains(GUI.FrameLines, l => l.Contains(Localizer.Get("story.where")));

		GUI.ScriptedClick = "Ok"; // Done
		Engine.Run(2);
		// Done loads exactly one level, the link level to the challenge level.
		Assert.Equal(new[] { "LinkLevelToChallengelevel" }, Engine.LoadedLevels);
		Engine.Quit();
		Engine.Step();                                   // the proxy's quit save keeps the refilled ammo and health
		Restart.Now();
		model = Restart.Boot();
		Assert.Equal(story + 1, model.GetStoryLevelReached());
		Assert.Equal(new[] { model.GetMaxAmmoInt(), model.GetMaxHealthInt() }, new[] { model.GetAmmoInt(), model.GetHealth() });
	}
}
