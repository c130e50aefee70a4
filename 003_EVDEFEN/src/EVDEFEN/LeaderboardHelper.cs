/*
 * Wraps a ScoreManager that it creates and owns, forwards score calls to it, and sends each new
 * total to an external leaderboard fetched from the service facade. Every increment goes through
 * submitScore, which submits only when the total exceeds lastSubmittedScore. The leaderboard's
 * ready, disconnect and submit callbacks keep serviceReady and lastSubmittedScore in step with the
 * remote side. When no external leaderboard is found, the helper runs locally and totals are only
 * recorded, never sent.
 */
using UnityEngine;
using EVDEFEN.Service;
using Melrotor;

namespace EVDEFEN
{
    public class LeaderboardHelper : ILeaderboardHelper
    {
        readonly string leaderBoardId = "main_high_scores";

        /// <summary>
        /// Set by onServiceReady and cleared by onServiceDisconnect; submissions and ShowUI reach
        /// the external leaderboard only while it is true.
        /// </summary>
        bool serviceReady = false;

        readonly ScoreManager scoreManager;

        /// <summary>
        /// Score carried by the pending submission; onSubmitSuccess records this value rather than
        /// the current total, which may have grown since.
        /// </summary>
        int leaderboardScore = 0;

        // last score submited OK (in success case) or failed (in error case)
        int lastSubmittedScore = 0;

        public bool IsLocal { get; private set; }

        public int CurrentScore { get { return scoreManager.CurrentScore; } }

        public ILeaderboard ExternalLeaderboard { get; private set; }

        public LeaderboardHelper(IServiceFacade tgService)
        {
            scoreManager = new ScoreManager();
            ExternalLeaderboard = tgService.GetLeaderboard(leaderBoardId);
            // A null leaderboard selects local mode: no handlers are attached and IsLocal is
            // forced true regardless of the facade's own flag.
            if (ExternalLeaderboard != null)
            {
                IsLocal = tgService.IsLocal;
                ExternalLeaderboard.onServiceReady += onServiceReady;
                ExternalLeaderboard.onServiceError += onServiceError;
                ExternalLeaderboard.onServiceDisconnect += onServiceDisconnect;
                ExternalLeaderboard.onSubmitSuccess += onSubmitSuccess;
                ExternalLeaderboard.onSubmitError += onSubmitError;
                // Handlers are attached before Start so that events raised during Start reach
                // them.
                ExternalLeaderboard.Start();
            }
            else
            {
                IsLocal = true;
                if (A.Log)
                    Debug.LogWarning("External Leaderboard service NOT FOUND for leaderboard id: " + leaderBoardId + " from " + tgService.GetType().FullName);
            }
        }

        #region ILeaderboardHelper implementation

        public void InitScore(int[] scores, int[] weights)
        {
            scoreManager.InitScore(scores, weights);
        }

        public void LeaderboardInc(ScoreValueType valueType, int value)
        {
            scoreManager.LeaderboardInc(valueType, value);

            // Submits after every increment; submitScore drops totals that are not higher than the
            // last recorded one.
            submitScore(scoreManager.CurrentScore);
        }

        public int LeaderboardValue(ScoreValueType valueType)
        {
            return scoreManager.LeaderboardValue(valueType);
        }

        public void ShowUI()
        {
            // Does nothing in local mode or while the service is not ready.
            if (ExternalLeaderboard != null && serviceReady)
            {
                ExternalLeaderboard.ShowUI();
            }
        }

        #endregion

        /// <summary>
        /// Copies each ScoreValueType's value into target.scores at the index equal to the enum
        /// value, so target.scores needs at least four entries.
        /// </summary>
        public static void SaveLeaderboard(ILeaderboardHelper source, GameData target)
        {
            //-- All Values
            ScoreValueType[] valueTypes = new ScoreValueType[] {   ScoreValueType.PlayerScore,
                    ScoreValueType.AchievementCompleted,
                    ScoreValueType.WhiteBotKilled,
                    ScoreValueType.UberBotKilled};

            for (int i = 0; i < valueTypes.Length; ++i)
            {
                target.scores[(int)valueTypes[i]] = source.LeaderboardValue(valueTypes[i]);
            }
        }

        void submitScore(int currentScore)
        {
            // Example: with lastSubmittedScore at 100, a total of 100 is skipped while 120 goes on
            // to be submitted.
            if (lastSubmittedScore < currentScore)
            {
                if (ExternalLeaderboard != null && serviceReady)
                {
                    if (A.Log)
                        Debug.Log("LeaderboardHelper.SUBMITSCORE lastSubmittedScore=" + lastSubmittedScore + " currentScore=" + currentScore);

                    leaderboardScore = currentScore;
                    ExternalLeaderboard.SubmitScore(leaderboardScore);
                }
                else
                {
                    // Without a ready service the total is recorded as if submitted, so later
                    // totals must exceed it before anything is sent.
                    updateScore(currentScore, "FAKE");
                }
            }
            else
            {
                if (A.Log)
                    Debug.Log("LeaderboardHelper.submitScore SKIP currentScore=" + currentScore + " LESS THAN lastSubmittedScore=" + lastSubmittedScore);
            }
        }

        void updateScore(int currentScore, string message)
        {
            if (A.Log)
                Debug.Log("LeaderboardHelper.updateScore [" + message + "] lastSubmittedScore=" + lastSubmittedScore + " currentScore=" + currentScore);

            lastSubmittedScore = currentScore;
        }

        void onSubmitSuccess()
        {
            updateScore(leaderboardScore, "OK");
        }

        /// <summary>
        /// lastSubmittedScore stays unchanged, so the next increment that lifts the total above it
        /// submits again.
        /// </summary>
        void onSubmitError()
        {
            if (A.Log)
                Debug.Log("LeaderboardHelper.onSubmitError lastSubmittedScore=" + lastSubmittedScore + " NO UPDATE currentScore=" + leaderboardScore);
        }

        void onServiceReady()
        {
            if (A.Log)
                Debug.Log("LeaderboardHelper.onServiceReady IScore=" + ExternalLeaderboard.GetPlayerScore());

            // A remote score replaces any locally recorded value so later submissions compare
            // against the server's best; with no remote score the local value is kept.
            var scoreData = ExternalLeaderboard.GetPlayerScore();
            if (scoreData != null)
            {
                lastSubmittedScore = (int)scoreData.value;
                if (A.Log)
                    Debug.Log("LeaderboardHelper.lastSubmittedScore=" + lastSubmittedScore + " rank=" + scoreData.rank);
            }

            // Set only after lastSubmittedScore is seeded, so the first real submission compares
            // against the remote baseline.
            serviceReady = true;
        }

        void onServiceDisconnect()
        {
            if (A.Log)
                Debug.Log("LeaderboardHelper.onServiceDisconnect");

            // Later increments fall back to local recording until the service is ready again.
            serviceReady = false;
        }

        void onServiceError(object error)
        {
            if (A.Log)
                Debug.Log("LeaderboardHelper.onServiceError error: " + error);
        }
    }
}
