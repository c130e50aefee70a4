using UnityEngine;
using System.Collections.Generic;
using System;

using EVDEFEN.Service;

/// <summary>
/// Interface that obtain achievement from main platform API (GameCenter, GooglePlay, Etc).
/// So, this is used to get achievement from those APIs.
/// </summary>
public class ServiceAchievements : IBaseAchievements
{
	/// <summary>
	/// Pending callbacks are keyed by achievement id, so at most one caller per id waits for a
	/// result.
	/// </summary>
	private readonly IAchievementClient achievementClient;

	public ServiceAchievements(IAchievementClient achievementClient, IAchievementManager achievementManager)
	{
		this.achievementClient = achievementClient;

		this.achievementClient.OnProgressSuccess += AchievementCallbackOk;
		this.achievementClient.OnProgressError += AchievementCallbackError;
		//Load Achievement List and set us of when we got them.
		achievementClient.OnAchievementsLoad = achievements =>
		{
			if (A.Log) Debug.Log("ServiceAchievements: Achievements Loaded " + (achievements != null ? achievements.Count.ToString() : "0"));

			if (achievements != null && achievementManager != null)
			{
				achievementManager.ProcessLoadedAchievements(achievements);
				achievementManager.ResynchronizeAchievements();
			}
		};
	}

	/// <summary>
	/// Gets a value indicating whether this instance is local.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance is local; otherwise, <c>false</c>.
	/// </value>
	public bool IsLocal
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Reports the progress.
	/// </summary>
	/// <param name='achievementId'>
	/// Achievement identifier.
	/// </param>
	/// <param name='progress'>
	/// Progress.
	/// </param>
	public void ReportProgress(string achievementId, double progress, Action<bool> callback)
	{
		// A repeat report for an id already pending keeps the first callback; the later caller is
		// never called back, but the progress is still sent.
		if (callbacks.ContainsKey(achievementId))
		{
			if (A.Log) Debug.LogWarning("ServiceAchievements: ReportProgress called too frequently for " + achievementId + " progress=" + progress + " - skipping this callback");
		}
		else
		{
			callbacks[achievementId] = callback;
		}

		if (A.Log) Debug.LogWarning("ServiceAchievements: SetProgress for '" + achievementId + "' progress=" + progress);
		achievementClient.SetProgress(achievementId, progress);
	}

	private void AchievementCallbackOk(string id)
	{
		handleCallback(id, true);
	}

	private void AchievementCallbackError(string id)
	{
		handleCallback(id, false);
	}

	/// <summary>
	/// Runs the waiting callback once and removes it before calling, so a callback that reports
	/// again can register a new one.
	/// </summary>
	private void handleCallback(string id, bool success)
	{
		if (A.Log) Debug.LogWarning("ServiceAchievements: handleCallback for '" + id + "' success=" + success);

		Action<bool> callback;
		if (callbacks.TryGetValue(id, out callback))
		{
			callbacks.Remove(id);
			callback(success);
		}
		else
		{
			if (A.Log) Debug.LogWarning("ServiceAchievements: NO CALLBACK FOUND for '" + id + "'");

			if (A.Log)
			{
				string keys = string.Empty;
				foreach (string key in callbacks.Keys)
				{
					keys += " '" + key + "'";
				}
				if (A.Log) Debug.Log("current keys:" + keys);
			}
		}
	}

	public override string ToString()
	{
		return "GC:" + achievementClient.GetType().FullName;
	}

	/// <summary>
	/// The callbacks.
	/// </summary>
	private Dictionary<string, Action<bool>> callbacks = new Dictionary<string, Action<bool>>();
}
