using System;

/// <summary>
/// The platform side of the achievements (ServiceAchievements over a service's achievement
/// client): progress reports in percent, answered through the callback.
/// </summary>
public interface IBaseAchievements
{
	void ReportProgress(string achievementId, double progress, Action<bool> callback);
}
