/*
 * Connects the game's achievement calls to Google Play Games through Unity's Social API. The
 * constructor takes a map from game IDs to Google Play IDs and uses reflection to get the plugin's
 * internal client out of Social.Active. Once the base marks the client ready, Start uses that
 * client to load each mapped achievement and wraps it in an adapter keyed by the game ID.
 * Progress, increment, reveal and unlock calls go straight to the platform, and its callback later
 * raises the success, error, reveal or unlock event. Disconnect drops the loaded adapters so the
 * next Start loads them again.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;
using System.Reflection;

using GooglePlayGames.BasicApi;

namespace EVDEFEN.Service
{
	public class GooglePlayAchievementClient : IAchievementClient
	{
		// [key] is the custom ID and is used externally by the game code
		// [value] is the Google Play Services ID and used only internally by GooglePlayGames
		private Dictionary<string, string> _idMap;
		
		// List of achievements for this provider
		//    [key] is string ID
		//    [value] is IAchievement for the id
		private Dictionary<string, IAchievement> _achMap;

		// keeps an instance of the provider for later reference
		private IPlayGamesClient playClient;

		public GooglePlayAchievementClient(Dictionary<string, string> idMap) : base()
		{
			try
			{	// private field from auto generated GooglePlayGames code
				// GetField with NonPublic and Instance finds the private mClient field. If that
				// field does not exist, fi is null, GetValue throws, and the catch below logs the
				// error and leaves playClient unset.
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic 
									| BindingFlags.GetField | BindingFlags.SetField;
				FieldInfo fi = Social.Active.GetType().GetField("mClient", flags);
				object o = fi.GetValue(Social.Active);
				if (o != null)
					playClient = (IPlayGamesClient)o;

				// This assignment sits inside the try after the reflection, so if the reflection
				// throws, _idMap stays null as well.
				if (idMap != null)
					_idMap = idMap;
			}
			catch
			{
				Debug.LogError("Error during GooglePlayAchievementClient initialization. Unable to get IPlayGamesClient private instance.");
			}
		}
		
		public override void Start()
		{
			base.Start();
			
			if (_isReady)
            {
                // The map is built once per connection. Disconnect sets it back to null so that a
                // later Start rebuilds it from the platform.
                if (_achMap == null)
                {
					_achMap = new Dictionary<string, IAchievement>();
					foreach (KeyValuePair<string, string> idPair in _idMap)
                    {
						// The lookup uses the Google Play ID, but the adapter is stored under the
						// game ID, so GetAchievement takes game IDs. IDs for which the platform
						// returns null are left out of the map.
						Achievement tmp = playClient.GetAchievement(idPair.Value);
						if (tmp != null)
							_achMap.Add(idPair.Key, new GoogleAchievementAdapter(tmp, idPair.Key));
                    }

					// Listeners get a fresh list holding the adapters that were just loaded.
					if (OnAchievementsLoad != null )
						OnAchievementsLoad(GetAchievements());
                }
			}
		}

		public override void Disconnect()
		{
			base.Disconnect();

			// The map is cleared only when the base Disconnect has left the client not ready.
			if (!_isReady && _achMap != null)
			{
				_achMap.Clear();
				_achMap = null;
			}
		}
		
		public override List<IAchievement> GetAchievements()
		{
			// Each call returns a new list, so callers cannot change _achMap through it. The list
			// is empty when the client is not ready or Start has not loaded anything.
			List<IAchievement> achievementList = new List<IAchievement>();
			
			if (_isReady && _achMap != null)
				achievementList.AddRange(_achMap.Values);
			
			return achievementList;
		}

        /// <summary>
        /// Gets the achievement.
        /// </summary>
        /// <param name="id">Identifier.</param>
		public override IAchievement GetAchievement(string id)
		{
			IAchievement achievement = null;
			
			if (_isReady && _achMap.ContainsKey(id))
                achievement = _achMap[id];

            return achievement;
		}

        public override void SetProgress(string id, double progress)
        {
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.LogWarning("SetProgress failed. GooglePlayAchievementClient not initialized");
                }
                return;
            }
			// Callers pass progress as 0 to 100, the same scale Unity's Social API expects. For
			// example, 50 is reported as 50.
			Social.ReportProgress(id, progress, delegate(bool success) {
				if (success)
				{
					if (OnProgressSuccess != null)
						OnProgressSuccess(id);
				}
				else if (OnProgressError != null)
					OnProgressError(id);
			});
        }
        public override void Increment(string id, int amount)
		{
			if (!_isReady)
			{
				if (MainGame.DEBUG)
				{
					Debug.LogWarning("Increment failed. GooglePlayAchievementClient not initialized");
				}
				return;
			}
			((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement(id, amount, delegate(bool success) {
				if (success)
				{
					if (OnProgressSuccess != null)
						OnProgressSuccess(id);
				}
				else if (OnProgressError != null)
					OnProgressError(id);
			});
		}

        public override void Reveal(string id)
        {
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.LogWarning("Reveal failed. GooglePlayAchievementClient not initialized");
                }
                return;
            }
            // A report of 0 percent is how a reveal is done. On success it raises OnReveal, not
            // OnProgressSuccess.
            Social.ReportProgress(id, 0, delegate(bool success) {
				if (success)
				{
					if (OnReveal != null)
						OnReveal(id);
				}
				else if (OnProgressError != null)
					OnProgressError(id);
			});
        }

        public override void Unlock(string id)
        {
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.LogWarning("Reveal failed. GooglePlayAchievementClient not initialized");
                }
                return;
            }
            // Passes 100 straight to ReportProgress, on the same 0 to 100 scale that SetProgress
            // uses.
            Social.ReportProgress(id, 100, delegate(bool success) {
				// Success raises OnUnlock, while a failure raises the same OnProgressError as the
				// other calls.
				if (success)
				{
					if (OnUnlock != null)
						OnUnlock(id);
				}
				else if (OnProgressError != null)
					OnProgressError(id);
			});
        }
		
        /// <summary>
        /// Shows achievements UI.
        /// </summary>
		public override void ShowUI()
		{
			if (_isReady)
			{
                Social.ShowAchievementsUI();
			}
		}
		
        /// <summary>
        /// Google Achievement Adapter
        /// </summary>
		private class GoogleAchievementAdapter : IAchievement
        {
            /// <summary>
            /// Every property below reads from this wrapped Google Play achievement. A null
            /// achievement reads as locked, not hidden and 0 percent.
            /// </summary>
            private Achievement _ach;
            private string _customId;

            public GoogleAchievementAdapter(Achievement ach,string achId) : base()
            {
                _ach = ach;
                _customId = achId;
            }

            public bool completed
            {
                get
                {
                    if (_ach == null)
                        return false;

                    return _ach.IsUnlocked;
                }
            }

            public bool hidden
            {
                get
                {
                    if (_ach == null)
                        return false;

                    return !_ach.IsRevealed;
                }
            }

            public DateTime lastReportedDate
            {
                get
                {
                    return DateTime.MinValue;
                }
            }

            public String id
            {
                get
                {
                    return _customId;
                }
                // Writes are ignored, and id always returns the game ID the adapter was built
                // with.
                set {}
            }

            public double percentCompleted
            {
                get
                {
                        if (_ach == null)
                    return 0.0d;
                
                if (completed)
                    return 100.0d;
                
                // This check guards the division below. An unlocked achievement has already
                // returned 100, even when it has no steps.
                if (_ach.TotalSteps == 0)
                    return 0.0d;
                
                    // The double cast avoids integer division. For example, 3 of 10 steps gives
                    // 100 * 0.3 = 30, while 3 / 10 in integers would give 0.
                    return 100.0d * (_ach.CurrentSteps / (double)_ach.TotalSteps);
                }
				set {}
            }
            
            public void ReportProgress (Action<bool> callback)
            {
            }
        }
	}
}
