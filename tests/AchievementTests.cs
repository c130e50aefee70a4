/*
 * Drives achievement progress through MyGame.AchievementManager and checks it on the play-games
 * client, the leaderboard, the HUD and the scrap counts. Restart.Boot starts the game, and
 * Restart.Now followed by Boot starts it again so that saved state can be checked. Manager and
 * OnService read the local tier state and the service-side state for the same tier id.
 */
using System.Collections.Generic;
using EVDEFEN;
using UnityEngine;
using Xunit;

public class AchievementTests : TestBase
{

	/// <summary>
	/// The cast gives access to SubAchievements, whose per-tier currentValue and completed flags
	/// the tests read directly.
	/// </summary>
	static EVDEFEN.AchievementManager Manager { get { return (EVDEFEN.AchievementManager)MyGame.AchievementManager; } }

	/// <summary>
	/// Maps the tier id to the service's achievement id through the "google" map, then reads that
	/// achievement from the client.
	/// </summary>
	static GooglePlayGames.BasicApi.Achievement OnService(string tierId)
	{
		return GooglePlayGames.PlayGamesPlatform.Instance.Client.GetAchievement(GAME_CENTER.getAchievementIdMap("google")[tierId]);
	}

	/// <summary>Progress made through MyGame.AchievementManager reaches the play-games service, the leaderboard and the achievements file.</summary>
	[Fact]
	public void ProgressReachesServiceAndSurvivesNewStart()
	{
		Restart.Boot();
		MyGame.AchievementManager.AchievementValueInc("bots", 4); // 4 of GCA.BOTS_V1 = 10
		// Integer percent of steps: 4 * 100 / 10 = 40.
		Assert.Equal(40, OnService(GCA.BOTS_L1).CurrentSteps * 100 / OnService(GCA.BOTS_L1).TotalSteps);
		Assert.Equal(4 * 10, MyGame.Leaderboard.LeaderboardValue(ScoreValueType.WhiteBotKilled)); // the kills, weight 10, difficulty 1
		// Writes the game state before the restart, so the checks after the next Boot see what a
		// new start keeps, not what is still in memory.
		GameModel.SaveGameModel();

		Restart.Now(); // the service account keeps its progress
		Restart.Boot();
		Assert.Equal(4, Manager.SubAchievements[GCA.BOTS_L1].currentValue);
		Assert.Equal(4 * 10, MyGame.Leaderboard.LeaderboardValue(ScoreValueType.WhiteBotKilled));
		// 4 + 6 = 10 reaches the tier's threshold, so it completes locally and unlocks on the
		// service.
		MyGame.AchievementManager.AchievementValueInc("bots", 6);
		Assert.True(Manager.SubAchievements[GCA.BOTS_L1].completed);
		Assert.True(OnService(GCA.BOTS_L1).IsUnlocked);
	}

	/// <summary>A tier completes at its threshold: HUD text, leaderboard points, and a claim that pays its scrap once.</summary>
	[Fact]
	public void CompletedTierShowsCountsAndIsClaimedOnce()
	{
		Restart.Boot();
		// A fresh HUDText whose entries the assertion on the reached message inspects.
		HUDProxy.hud = new GameObject("HUD").AddComponent<HUDText>();
		// Baselines are taken first, so the later asserts compare gains rather than absolute
		// totals.
		int lb = MyGame.Leaderboard.LeaderboardValue(ScoreValueType.AchievementCompleted);
		int mech = ScrapScoring.GetMechanical(), elec = ScrapScoring.GetElectrical();

		MyGame.AchievementManager.AchievementValueInc("bosses", GCA.BOSSES_V1);
		Assert.True(Manager.SubAchievements[GCA.BOSSES_L1].completed);
		Assert.True(OnService(GCA.BOSSES_L1).IsUnlocked);
		Assert.Contains(HUDProxy.hud.entries, e => e.text == Localizer.Get("achievement.reached", Localizer.Get(LK.GetAchievementTitle("bosses"))));
		Assert.Equal(lb + 4 * 10, MyGame.Leaderboard.LeaderboardValue(ScoreValueType.AchievementCompleted)); // (4+4)/2 * tier 1, weight 10, difficulty 1
		Assert.Equal(1, MyGame.AchievementManager.UnclaimedAchievementCount);

		MyGame.AchievementManager.ClaimAchievement("bosses");
		// The repeated claim must pay nothing: the scrap check expects a single +4 each.
		MyGame.AchievementManager.ClaimAchievement("bosses");
		Assert.Equal(new[] { mech + 4, elec + 4 }, new[] { ScrapScoring.GetMechanical(), ScrapScoring.GetElectrical() });
		Assert.Equal(0, MyGame.AchievementManager.UnclaimedAchievementCount);
	}
}
