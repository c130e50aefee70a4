/*
 * Submits scores to one Google Play leaderboard and opens its native UI. Score queries are not
 * answered here: GetHighScore returns an empty list and GetPlayerScore returns null. SubmitScore
 * and ShowUI do nothing unless _isReady is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
	public class GooglePlayLeaderboard : ILeaderboard
	{
		public GooglePlayLeaderboard(string id) : base()
		{
			_id = id;
		}

        public override List<IScore> GetHighScore()
        {
			List<IScore> fakeList = new List<IScore>();
            if (MainGame.DEBUG)
            {
                Debug.LogWarning("GetHighScore for Google Play is not implemented. Use ShowUI() instead.");
            }
			return fakeList;
        }
        public override IScore GetPlayerScore()
        {
            if (MainGame.DEBUG)
            {
                Debug.LogWarning("GetPlayerScore for Google Play is not implemented. Use ShowUI() instead.");
            }
			return null;
        }
        public override void SubmitScore(int score)
        {
            // When the board is not ready, neither submit callback fires.
            if (_isReady)
            {
				if (MainGame.DEBUG)
				{
					Debug.Log("**Google Play** submitting score");
				}

				// _id is the game's key, and GooglePlayService only builds boards for keys it has
				// registered with the platform. The callback runs later and raises onSubmitSuccess
				// or onSubmitError.
				Social.ReportScore(score, _id, delegate(bool success) {
					if (MainGame.DEBUG)
					{
						Debug.Log("**Google Play** submit result " + success);
					}
					
					//callbacks here
					if (success)
                    {
                        if (onSubmitSuccess != null)
                            onSubmitSuccess();
                    }
                    else
                    {
                        if( onSubmitError != null)
                            onSubmitError();
                    }
				});
            }
        }
        public override void ShowUI()
        {
			if (_isReady)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(_id);
			}
        }
	}
}
