// Stand-in for the Google Play games plugin (GooglePlayGames, GooglePlayGames.BasicApi): a local
// play-games account kept in memory. Sign-in succeeds through the callback the caller gives;
// achievements (reveal, unlock, progress, increment), best leaderboard scores and cloud-save slots
// (load, update, conflict) are kept; achievements and scores outlive the process as the service's
// account does (a file in the data folder), slots are per process. No network.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class Achievement
	{
		public string Id;
		public bool IsIncremental;
		public bool IsRevealed;
		public bool IsUnlocked;
		public int CurrentSteps;
		public int TotalSteps;
	}

	public interface OnStateLoadedListener
	{
		void OnStateLoaded(bool success, int slot, byte[] data);
		void OnStateSaved(bool success, int slot);
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
	}

	public interface IPlayGamesClient
	{
		Achievement GetAchievement(string achId);
	}

	/// <summary>The in-memory account: achievements by Play id, best score per board, save slots.</summary>
	public class LocalPlayGamesClient : IPlayGamesClient
	{
		public bool Authenticated;
		public readonly Dictionary<string, Achievement> Achievements = new Dictionary<string, Achievement>();
		public readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();
		public readonly Dictionary<int, byte[]> Slots = new Dictionary<int, byte[]>();
		/// <summary>Version of each slot on the "server", and the version this device last saw.</summary>
		public readonly Dictionary<int, int> ServerVersion = new Dictionary<int, int>();
		public readonly Dictionary<int, int> SeenVersion = new Dictionary<int, int>();
		readonly string file = Path.Combine(Engine.DataDir, "playgames-account.txt");

		public LocalPlayGamesClient()
		{
			if (File.Exists(file))
				foreach (string[] f in Array.ConvertAll(File.ReadAllLines(file), l => l.Split('\t')))
					if (f[0] == "A" && f.Length == 7) Achievements[f[1]] = new Achievement { Id = f[1], IsIncremental = f[2] == "1", IsRevealed = f[3] == "1", IsUnlocked = f[4] == "1", CurrentSteps = int.Parse(f[5]), TotalSteps = int.Parse(f[6]) };
					else if (f[0] == "S" && f.Length == 3) BestScores[f[1]] = long.Parse(f[2]);
		}

		/// <summary>Writes the achievements and best scores to the account file.</summary>
		public void Keep()
		{
			var lines = new List<string>();
			foreach (Achievement a in Achievements.Values)
				lines.Add(string.Join("\t", "A", a.Id, a.IsIncremental ? 1 : 0, a.IsRevealed ? 1 : 0, a.IsUnlocked ? 1 : 0, a.CurrentSteps, a.TotalSteps));
			foreach (KeyValuePair<string, long> s in BestScores) lines.Add("S\t" + s.Key + "\t" + s.Value);
			File.WriteAllLines(file, lines);
		}

		/// <summary>
		/// The achievements of the game's console entry (the Play ids of the game's achievement map) are known,
		/// each starting revealed with no progress; the service answers null for any other id.
		/// </summary>
		public Achievement GetAchievement(string achId)
		{
			if (string.IsNullOrEmpty(achId)) return null;
			Achievement a;
			if (!Achievements.TryGetValue(achId, out a) && EVDEFEN.GCA.getGooglePlayAchievementIdMap().ContainsValue(achId))
			{
				a = new Achievement { Id = achId, IsRevealed = true };
				Achievements[achId] = a;
			}
			return a;
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>Only holds the namespace that the service facade imports; multiplayer is not used.</summary>
	internal static class MultiplayerUnused { }
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesLocalUser : ILocalUser
	{
		internal PlayGamesPlatform platform;
		public bool authenticated { get { return platform.Client.Authenticated; } }
		public string id { get { return authenticated ? "local-player" : string.Empty; } }
		public void Authenticate(Action<bool> callback) { platform.Authenticate(callback); }
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		private static PlayGamesPlatform sInstance;

		// Read by name through reflection by the achievement client; keep the name.
		private IPlayGamesClient mClient;
		private readonly PlayGamesLocalUser mLocalUser;
		private readonly Dictionary<string, string> mIdMap = new Dictionary<string, string>();


		private PlayGamesPlatform()
		{
			mClient = new LocalPlayGamesClient();
			mLocalUser = new PlayGamesLocalUser { platform = this };
		}

		public static PlayGamesPlatform Instance
		{
			get { if (sInstance == null) sInstance = new PlayGamesPlatform(); return sInstance; }
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public LocalPlayGamesClient Client { get { return (LocalPlayGamesClient)mClient; } }

		public ILocalUser localUser { get { return mLocalUser; } }

		public void AddIdMapping(string fromId, string toId) { mIdMap[fromId] = toId; }

		private string MapId(string id)
		{
			string mapped;
			return id != null && mIdMap.TryGetValue(id, out mapped) ? mapped : id;
		}

		private void Log(string text) { if (DebugLogEnabled) Debug.Log("[PlayGames] " + text); }

		public void Authenticate(Action<bool> callback)
		{
			Client.Authenticated = true;
			Log("signed in as " + mLocalUser.id);
			if (callback != null) callback(true);
		}

		public void SignOut()
		{
			Client.Authenticated = false;
			Log("signed out");
		}

		/// <summary>0 reveals, 1 or more (percent 100 too) unlocks, between gives partial progress.</summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!Client.Authenticated) { if (callback != null) callback(false); return; }
			Achievement a = Client.GetAchievement(MapId(achievementID));
			if (a == null) { if (callback != null) callback(false); return; }
			a.IsRevealed = true;
			if (progress >= 100.0) // a percentage, as the plugin takes it
			{
				a.IsUnlocked = true;
				if (a.TotalSteps > 0) a.CurrentSteps = a.TotalSteps;
			}
			else if (progress > 0)
			{
				if (a.TotalSteps == 0) a.TotalSteps = 100;
				a.CurrentSteps = Math.Max(a.CurrentSteps, (int)Math.Round(progress / 100 * a.TotalSteps));
			}
			Log("progress " + a.Id + " " + progress);
			Client.Keep();
			if (callback != null) callback(true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (!Client.Authenticated) { if (callback != null) callback(false); return; }
			Achievement a = Client.GetAchievement(MapId(achievementID));
			if (a == null) { if (callback != null) callback(false); return; }
			a.IsIncremental = true;
			a.IsRevealed = true;
			a.CurrentSteps += steps;
			if (a.TotalSteps > 0 && a.CurrentSteps >= a.TotalSteps) { a.CurrentSteps = a.TotalSteps; a.IsUnlocked = true; }
			Client.Keep();
			if (callback != null) callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!Client.Authenticated) { if (callback != null) callback(false); return; }
			string id = MapId(board);
			long best;
			if (!Client.BestScores.TryGetValue(id, out best) || score > best) Client.BestScores[id] = score;
			Client.Keep();
			if (callback != null) callback(true);
		}

		public void SetDefaultLeaderboardForUI(string lbid) { } // no native UI here

		public void ShowAchievementsUI() { } // no native UI here

		public void ShowLeaderboardUI(string lbId) { }

		public UnityEngine.SocialPlatforms.ILeaderboard CreateLeaderboard() { return Social.localPlatformLeaderboard(); }

		/// <summary>Loads a slot; a slot never written answers a failed load.</summary>
		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			byte[] data;
			bool ok = Client.Authenticated && Client.Slots.TryGetValue(slot, out data);
			if (ok) Client.SeenVersion[slot] = Version(slot);
			if (listener != null) listener.OnStateLoaded(ok, slot, ok ? (byte[])Client.Slots[slot].Clone() : null);
		}

		/// <summary>Writes a slot; when the server copy changed since this device last saw it, the listener resolves the conflict first.</summary>
		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			if (!Client.Authenticated || data == null) { if (listener != null) listener.OnStateSaved(false, slot); return; }
			byte[] server;
			int seen;
			if (Client.Slots.TryGetValue(slot, out server) && (!Client.SeenVersion.TryGetValue(slot, out seen) || seen != Version(slot)) && listener != null)
				data = listener.OnStateConflict(slot, data, (byte[])server.Clone()) ?? data;
			Client.Slots[slot] = (byte[])data.Clone();
			Client.ServerVersion[slot] = Version(slot) + 1;
			Client.SeenVersion[slot] = Version(slot);
			if (listener != null) listener.OnStateSaved(true, slot);
		}

		private int Version(int slot)
		{
			int v;
			return Client.ServerVersion.TryGetValue(slot, out v) ? v : 0;
		}
	}
}
