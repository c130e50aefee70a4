using System;
using System.IO;
using System.Reflection;
using EVDEFEN;
using Melrotor;
using UnityEngine;
using Xunit;

public class SaveGameTests : TestBase
{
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
		GameData.INSTANCE.SetValue(MaskValue.FB_SPIDER_BOSS_KILLED); // a boss shared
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
			Assert.True(GameData.INSTANCE.HasValue(MaskValue.FB_SPIDER_BOSS_KILLED));
			if (start == 1) Assert.Equal(guid, GameData.GameGuid); // the saved game keeps its id
			if (start == 1) Assert.True(GameData.INSTANCE.HasValue(MaskValue.FB_OVERSEER_BOSS_KILLED));
			GameData.INSTANCE.SetValue(MaskValue.FB_OVERSEER_BOSS_KILLED); // another, later: the first stays
			guid = GameData.GameGuid;
			GameModel.SaveGameModel();
		}
	}

	/// <summary>A save of a newer version than this build is ignored: a fresh game, as NewLoadGame says.</summary>
	[Fact]
	public void NewerSaveVersionStartsAFreshGame()
	{
		Restart.Boot();
		ScrapScoring.AddMechanical(25);
		GameModel.SaveGameModel();
		byte[] saved = File.ReadAllBytes(BootLoader.SaveGameFileName);
		BitConverter.GetBytes(SaveGame.SAVE_GAME_VERSION + 1).CopyTo(saved, 4);
		File.WriteAllBytes(BootLoader.SaveGameFileName, saved);
		Restart.Now();
		var gm = Restart.Boot();
		Assert.Equal(10, ScrapScoring.GetMechanical());
		Assert.Equal(1, gm.GetDifficultyLevelReached());
	}
}
