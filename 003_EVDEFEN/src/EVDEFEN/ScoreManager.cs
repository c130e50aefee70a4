/*
 * Keeps a per-type score array with matching weights and a running total equal to their sum, and
 * also serves as a local ILeaderboardHelper. InitScore must run first: until then both arrays are
 * empty, so increments do nothing and reads return 0. ScoreValueType values double as array
 * indices, so their order must match the arrays passed to InitScore.
 */
using System;
using Melrotor;
using UnityEngine;

namespace EVDEFEN
{
    /// <summary>
    /// Declaration order gives the indices 0 to 3 used by ScoreManager's arrays and by
    /// SaveLeaderboard for GameData.scores.
    /// </summary>
    public enum ScoreValueType
    {
        PlayerScore,
        AchievementCompleted,
        WhiteBotKilled,
        UberBotKilled
    }

    public class ScoreManager : ILeaderboardHelper
    {
        /// <summary>
        /// Always local, since this class never contacts an external service.
        /// </summary>
        public bool IsLocal { get { return true; } }

        public int CurrentScore { get { return _currentScore; } }

        private int _currentScore = 0;

        int[] scores = new int[0];
        int[] weights = new int[0];

        ///
        /// <param name="scores"> Scores of different types, 
        ///    1) PlayerScore, 
        ///    2) AchievementCompleted,
        ///    3) WhiteBotKilled,
        ///    4) UberBotKilled
        /// </param>
        /// <param name="weights"> Corresponding weights.
        /// </param>
        public void InitScore(int[] scores, int[] weights)
        {
            this.scores = new int[scores.Length]; // copy local array
            // Sized by scores, so weights must be at least as long as scores or the copy throws;
            // extra weights are ignored.
            this.weights = new int[scores.Length];
            for (int i = 0; i < scores.Length; i++)
            {
                if(A.Log) 
                    Debug.Log(string.Format("InitScore #{0} score={1} weight={2}", i, scores[i], weights[i]));

                this.scores[i] = scores[i]; // copy local array
                this.weights[i] = weights[i];
                // On a fresh instance the total ends as the sum of the initial scores.
                _currentScore += scores[i];
            }
            if (A.Log)
                Debug.Log(string.Format("InitScore total_score={0}", _currentScore));
        }

        ///
        /// <param name="valueType">ScoreValueType.XXX</param>
        /// <param name="value">The increment to Leaderboard value</param>
        public void LeaderboardInc(ScoreValueType valueType, int value)
        {
            int index = (int)valueType;
            // Out-of-range types are ignored; a warning is logged only once InitScore has filled
            // the arrays.
            if (index < scores.Length && index >= 0)
            {
                int difficulty = GameData.INSTANCE.GetDifficultyLevel();
                // Difficulty outside 1 to 6 counts as 1. Example: value 2, weight 5 and difficulty
                // 3 give inc 30.
                if (difficulty < 1 || difficulty > 6)
                    difficulty = 1;
                int inc = value * weights[index] * difficulty;
                scores[index] += inc;
                //-- Calc new score
                _currentScore = 0;
                // The total is rebuilt from every entry rather than adjusted by inc.
                for (int i = 0; i < scores.Length; i++)
                {
                    _currentScore += scores[i];
                }
                if (A.Log)
                    Debug.Log(String.Format("LeaderboardInc '{0}' by {1}: w={2} d={3} inc={4} old={5} new={6} total_score={7}", valueType, value, weights[index], difficulty, inc, scores[index] - inc, scores[index], _currentScore));
            }
            else if(A.Log && scores.Length > 0)
            {
                Debug.LogWarning(String.Format("LeaderboardInc {0} by {1} FAILED, UNKOWN value type ", valueType, value));
            }
        }

        public int LeaderboardValue(ScoreValueType valueType)
        {
            int index = (int)valueType;
            if (index < scores.Length && index >= 0)
            {
                return scores[index];
            }
            else if (A.Log && scores.Length > 0)
            {
                Debug.LogWarning(String.Format("LeaderboardValue {0} FAILED, UNKOWN value type ", valueType));
            }
            // Unknown types and calls made before InitScore both return 0.
            return 0;
        }

        public void ShowUI()
        {
            // ScoreManager has no UI of its own; LeaderboardHelper never calls this and shows the
            // external leaderboard instead.
            throw new ApplicationException("ScoreManager.ShowUI NOT implemented");
        }
    }
}
