/*
 * Builds localized level-up texts from the player's level in the game model and the level-up flags
 * in shared game data, and shows them as HUD text. The two end-text getters split one message:
 * after a level-up below MAX_LEVEL, text 1 gives the next level's score threshold and text 2 the
 * next speed; otherwise text 1 alone carries the message and text 2 is empty.
 */
using UnityEngine;
using System;

using EVDEFEN;

[System.Serializable]
public class LevelUpTexts : MonoBehaviour {
	/// <summary>
	/// Picks one of three keys: at or above MAX_LEVEL; no level-up, which shows the current level
	/// and its speed; or a level-up, which shows the score for level+1. That level+1 index is only
	/// reached below MAX_LEVEL.
	/// </summary>
	public static string GetPlayerLevelEndText1() {
		var playerLevel = GameModel.GetInstance().GetPlayerLevel();
		if (playerLevel >= GameModel.MAX_LEVEL) {
			return Localizer.Get("disp.levelup.3");
		} else if (!Melrotor.GameData.INSTANCE.IsLevelUp) {
			return Localizer.Get("disp.levelup.2",
					playerLevel,
					GameConstants.SpeedLvl[playerLevel]);
		} else {
			return Localizer.Get("disp.levelup.1a",
					GameConstants.LevelUpScores[playerLevel+1]);
		}
	}

	public static string GetPlayerLevelEndText2() {
		var playerLevel = GameModel.GetInstance().GetPlayerLevel();
		if (playerLevel < GameModel.MAX_LEVEL && Melrotor.GameData.INSTANCE.IsLevelUp) {
			return Localizer.Get("disp.levelup.1b",
					GameConstants.SpeedLvl[playerLevel+1]);
		} else {
			return String.Empty;
		}
	}

	/// <summary>
	/// Only levels 1, 3 and 5 unlock gear, and only if the player lacks it; any other case gives an
	/// empty string, which the HUD method below skips by Length.
	/// </summary>
	public static string GetPlayerLevelUpGearUnlockText() {
		if (Melrotor.GameData.INSTANCE.IsLevelUp) {
			var gm = GameModel.GetInstance();
			var playerLevel = gm.GetPlayerLevel();
			if (playerLevel == 1 && !gm.HasScrapeX()) {
				return Localizer.Get("disp.unlock.scrapex");
			} else if (playerLevel == 3 && !gm.HasStorage()) {
				return Localizer.Get("disp.unlock.storage");
			} else if (playerLevel == 5 && !gm.HasFrame()) {
				return Localizer.Get("disp.unlock.frame");
			} else {
				return String.Empty;
			}
		} else {
			return String.Empty;
		}
	}

	/// <summary>
	/// Clearing IsLevelUpHUD first makes the popup fire once per setting of the flag; the game
	/// model hook still runs when inGameNGUI is null.
	/// </summary>
	public static void ShowPlayerLevelUpHudText(InGameNGUI inGameNGUI, Transform transform) {
		if (Melrotor.GameData.INSTANCE.IsLevelUpHUD) {
			Melrotor.GameData.INSTANCE.IsLevelUpHUD = false;

			var playerLevel = GameModel.GetInstance().GetPlayerLevel();
			if (inGameNGUI != null) {
				inGameNGUI.UpdatePlayerLevelToExpBar();
				inGameNGUI.ShowHudText(Localizer.Get("disp.levelup", playerLevel));
				var gearUnlockText = GetPlayerLevelUpGearUnlockText();
				if (gearUnlockText.Length > 0) inGameNGUI.ShowHudText(gearUnlockText);
			}

			GameModel.GetInstance().LevelUpHook(Application.loadedLevel, Application.loadedLevelName, transform.position, playerLevel);
		}
	}

	public void Main() {}
}
