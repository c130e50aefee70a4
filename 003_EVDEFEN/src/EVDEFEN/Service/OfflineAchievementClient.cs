/*
 * Achievement client with no backend: it stores nothing, GetAchievements returns an empty list and
 * GetAchievement returns null. SetProgress, Increment, Reveal and Unlock check _isReady, log when
 * debug is on, and then raise their event at once, before they return, instead of from a later
 * callback. When not ready, each raises OnProgressError. When ready, progress and increment raise
 * OnProgressSuccess, reveal raises OnReveal and unlock raises OnUnlock.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
	/// <summary>
    /// Offline achievement client.
    /// </summary>
	public class OfflineAchievementClient : IAchievementClient
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineAchievementClient"/> class.
        /// </summary>
		public OfflineAchievementClient() : base()
		{	}
		
        public override List<IAchievement> GetAchievements()
        {
			// A new empty list is returned on each call, whatever the ready state.
			return new List<IAchievement>();
        }
        public override IAchievement GetAchievement(string id)
        {
			return null;
        }
        public override void SetProgress(string id, double progress)
        {
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] SetProgress Achievement " + id + "failed. Achievements not ready");
                }
                // The event is raised synchronously, so its handlers run inside this call.
                OnProgressError(id);
            }
            else
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] SetProgress Achievement " + id + ": " + progress);
                }
                OnProgressSuccess(id);
            }
        }
        public override void Increment(string id, int amount)
        {
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Increment Achievement " + id + "failed. Achievements not ready");
                }
                OnProgressError(id);
            }
            else
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Increment Achievement " + id + ": " + amount);
                }
                // The amount is only logged, and no count is kept.
                OnProgressSuccess(id);
            }
        }
        public override void Reveal(string id)
        {
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Reveal Achievement " + id + "failed. Achievements not ready");
                }
                OnProgressError(id);
            }
            else
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Revealed Achievement " + id);
                }
                OnReveal(id);
            }	
        }
		public override void Unlock(string id)
		{
            if (!_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Unlock Achievement " + id + "failed. Achievements not ready");
                }
                OnProgressError(id);
            }
            else
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Unlocked Achievement " + id);
                }
                OnUnlock(id);
            }
		}

        /// <summary>
        /// Shows achievements UI
        /// </summary>
        public override void ShowUI()
		{
			// Nothing is shown; when the client is ready and debug is on, the call is only logged.
			if (_isReady && MainGame.DEBUG)
			{
				Debug.Log("[OfflineService] Show Achievements UI");
			}
		}
	}
}
