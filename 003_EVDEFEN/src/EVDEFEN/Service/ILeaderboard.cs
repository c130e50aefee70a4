/*
 * Contract for one leaderboard: implementations keep its id in _id, return top and player scores,
 * submit a score with success or error callbacks, and show UI.
 */
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
    public abstract class ILeaderboard : IService
    {
        public ServiceCallback onSubmitSuccess;
        public ServiceCallback onSubmitError;

        protected string _id;

        abstract public List<IScore> GetHighScore();
        abstract public IScore GetPlayerScore();

        abstract public void SubmitScore(int score);

        abstract public void ShowUI();

    }
}
