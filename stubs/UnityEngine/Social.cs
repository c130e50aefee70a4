// Stand-in for the Unity engine (UnityEngine, UnityEngine.SocialPlatforms): Social and the social platform
// interfaces. The default platform is a local one that keeps its state in memory and answers through callbacks.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// ILocalUser declares only id, authenticated and Authenticate in this stub; Unity's also
	/// inherits userName, state and image from IUserProfile and adds friends, underage and
	/// LoadFriends.
	/// </summary>
	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// IAchievement lacks lastReportedDate and ReportProgress here, both of which Unity's interface
	/// declares.
	/// </summary>
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
		bool hidden { get; }
	}

	public interface IScore
	{
		long value { get; set; }
		int rank { get; }
	}

	public interface ILeaderboard
	{
		IScore localUserScore { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		ILeaderboard CreateLeaderboard();
	}

	public class Score : IScore
	{
		public string leaderboardID { get; set; }
		public long value { get; set; }
		public string userID { get; set; }
		public int rank { get; set; }
		public override string ToString() => "Score " + leaderboardID + " " + userID + " " + value;
	}

	public class Leaderboard : ILeaderboard
	{
		public IScore localUserScore { get; } = new Score();
	}

	/// <summary>The platform used when none was activated: everything kept in memory.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public bool authenticated { get; private set; }
		public string id => authenticated ? "0" : "";
		public ILocalUser localUser => this;
		public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated) Progress[achievementID] = Math.Max(progress, Progress.TryGetValue(achievementID, out double p) ? p : 0);
			callback?.Invoke(authenticated);
		}
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated && (!Scores.TryGetValue(board, out long best) || score > best)) Scores[board] = score;
			callback?.Invoke(authenticated);
		}
		public void ShowAchievementsUI() { } // no native UI here
		public ILeaderboard CreateLeaderboard() => Social.localPlatformLeaderboard();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;
		public static ISocialPlatform Active { get => active ??= new Local(); set => active = value; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
		/// <summary>A leaderboard whose local score belongs to the current user.</summary>
		public static ILeaderboard localPlatformLeaderboard()
		{
			var lb = new Leaderboard();
			((Score)lb.localUserScore).userID = Active.localUser.id;
			return lb;
		}
	}
}
