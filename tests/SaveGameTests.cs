using System;
using System.IO;
using System.Reflection;
using EVDEFEN;
using Melrotor;
using UnityEngine;
using Xunit;

/// <summary>
/// A new start of the game in the same process. The game has no reset of its own: its start-up state
/// lives in statics (BootLoader's init flag and cached file names, the GameModel singleton, MyGame's
/// achievement manager and leaderboard, the language, the proxy), so they are cleared by reflection
/// and the engine is reset; the play-games account of the stand-in is a new one too (a new process),
/// unless keepAccount: then it keeps what it was told, as the service does, but is signed out.
/// </summary>
static class Restart
{
	public static void Now(bool keepAccount = false)
	{
		Engine.Reset();
		Set(typeof(BootLoader), "initialized", false);
		foreach (string f in new[] { "_SaveGameFileName", "_GameModelFileName", "_InventoryFileName", "_AchievementsFileName", "_LocalSaveFileName" })
			Set(typeof(BootLoader), f, null);
		BootLoader.tgService = null;
		Set(typeof(GameModel), "GameModelInstance", null);
		Set(typeof(MyGame), "_AchievementManager", null);
		Set(typeof(MyGame), "_Leaderboard", new ScoreManager());
		Set(typeof(MyGame), "scoresLoaded", false);
		Set(typeof(LocalizationOld), "mInstance", null);
		Set(typeof(TGEventProxy), "Instance", null);
		if (keepAccount) GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
		else { Set(typeof(GooglePlayGames.PlayGamesPlatform), "sInstance", null); Social.Active = null; }
	}

	/// <summary>A start: the BootLoader object, one frame, then the game model as the first scene loads it.</summary>
	public static GameModel Boot()
	{
		new GameObject("BootLoader").AddComponent<BootLoader>();
		Engine.Step();
		return GameModel.GetInstance();
	}

	static void Set(Type t, string field, object value)
	{
		t.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
	}
}

public class SaveGameTests : TestBase
{
	public SaveGameTests() { Restart.Now(); }

	[Fact]
	public void ProgressSurvivesQuitAndNewStart()
	{
		var gm = Restart.Boot();
		new GameObject("TGEventProxy").AddComponent<TGEventProxy>();
		Assert.Equal(new[] { 10, 10 }, new[] { ScrapScoring.GetMechanical(), ScrapScoring.GetElectrical() }); // a new game
		Assert.Equal(WeaponType.MK108G, gm.GetLeftWeapon().weaponType);
		ScrapScoring.AddMechanical(25);
		gm.AddGun(WeaponType.RO88);
		gm.GetInventory().GetWeaponByType(WeaponType.RO88).SetUpgradeLevel(2);
		gm.SetDifficultyLevelReached(3);
		gm.SetDifficultyLevel(2);
		gm.SetStoryLevelReached(4);
		var local = new GameSettingsLocal();
		local.SetcurrentGiftCode("AB12"); // LocalSave.dat with no joystick position stored
		local.Save();
		Engine.Quit();
		Engine.Step(); // OnApplicationQuit saves the dirty game

		Guid guid = Guid.Empty;
		for (int start = 0; start < 2; start++)
		{
			Restart.Now();
			gm = Restart.Boot();
			Assert.Equal(35, ScrapScoring.GetMechanical());
			Assert.Equal(2, gm.GetInventory().GetWeaponByType(WeaponType.RO88).upgradeLevel);
			Assert.Equal(new[] { 2, 3, 4 }, new[] { gm.GetDifficultyLevel(), gm.GetDifficultyLevelReached(), gm.GetStoryLevelReached() });
			Assert.Equal("AB12", new GameSettingsLocal().GetcurrentGiftCode());
			if (start == 1) Assert.Equal(guid, GameData.GameGuid); // the saved game keeps its id
			guid = GameData.GameGuid;
			GameModel.SaveGameModel();
		}
	}

	/// <summary>A save that cannot be read (cut short, or not a save file) gives a fresh game, as NewLoadGame says.</summary>
	[Fact]
	public void UnreadableSaveStartsAFreshGame()
	{
		Restart.Boot();
		ScrapScoring.AddMechanical(25);
		GameModel.SaveGameModel();
		byte[] saved = File.ReadAllBytes(BootLoader.SaveGameFileName);
		foreach (byte[] bytes in new[] { saved[..(saved.Length / 2)], System.Text.Encoding.ASCII.GetBytes("<html>not found</html>") })
		{
			File.WriteAllBytes(BootLoader.SaveGameFileName, bytes);
			Restart.Now();
			var gm = Restart.Boot();
			Assert.Equal(10, ScrapScoring.GetMechanical());
			Assert.Equal(1, gm.GetDifficultyLevelReached());
		}
	}
}
