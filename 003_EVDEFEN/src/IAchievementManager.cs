/*
 * Sets out the achievement progress that MyGame builds once and, after sign-in, joins to the
 * platform through SetGameCenter, so progress counts locally before any reporter exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using EVDEFEN;

/// <summary>
/// The game's achievement progress (EVDEFEN.AchievementManager), reached through
/// MyGame.AchievementManager; it reports to the platform through an IBaseAchievements.
/// </summary>
public interface IAchievementManager
{
	List<string> AchievementKeys { get; }
	Dictionary<string, TGAchievement> Achievements { get; }
	Dictionary<string, TGXAchievement> SubAchievements { get; }
	DateTime NextSaveTime { get; set; }
	int CompletedAchievementCount { get; }
	int UnclaimedAchievementCount { get; }

	/// <summary>
	/// MyGame calls this only on SignInOk, with a ServiceAchievements over the service's
	/// achievement client, and not at all when the service has none.
	/// </summary>
	void SetGameCenter(IBaseAchievements gameCenter);
	void AchievementValueInc(string groupId, int amount);
	void AchievementValueSet(string groupId, int amount);
	/// <summary>
	/// Same signature as IBaseAchievements.ReportProgress.
	/// </summary>
	void ReportProgress(string achievementID, double progress, Action<bool> callback);
	void ClaimAchievement(string groupId);
	void UpgradeFromModel(Dictionary<string, int> stateMap);
	void ProcessLoadedAchievements(List<IAchievement> achievements);
	void ResynchronizeAchievements();
	void SaveAchievements();
}
