/*
 * Leaderboard for offline play that keeps no scores. GetHighScore returns the same empty list each
 * time, and GetPlayerScore returns the local user score of a leaderboard made by the active social
 * platform. SubmitScore reports success or error at once, depending on _isReady.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
	public class OfflineLeaderboard : ILeaderboard
	{
        private List<IScore> scorelist;
        private IScore fakeScore;

		public OfflineLeaderboard(string id):
            base()
		{
			scorelist = new List<IScore>();
            // A leaderboard is created from whatever platform Social.Active is, and only its
            // localUserScore is kept.
            fakeScore = Social.Active.CreateLeaderboard().localUserScore;
		}

        public override List<IScore> GetHighScore()
        {
            return scorelist;
        }
        public override IScore GetPlayerScore()
        {
            return fakeScore;
        }
        public override void SubmitScore(int score)
        {
            if (_isReady)
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] Submitted score (" + score + ") to leaderboard");
                }
				// The score is logged but not stored.
				onSubmitSuccess();
            }
            else
            {
                if (MainGame.DEBUG)
                {
                    Debug.Log("[OfflineService] SubmitScore fail. Leaderboard not ready");
                }
                onSubmitError();
            }
        }
        public override void ShowUI()
        {
            if (MainGame.DEBUG)
            {
                Debug.Log("[OfflineService] Show Leaderboard UI");
            }
        }
	}
}
