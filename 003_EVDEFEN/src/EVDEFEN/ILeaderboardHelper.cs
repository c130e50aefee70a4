/*
 * Contract shared by the local score keeper and the leaderboard-backed helper, so callers can use
 * either for scoring.
 */
using EVDEFEN.Service;
using Melrotor;

namespace EVDEFEN
{
    public interface ILeaderboardHelper
    {
        bool IsLocal { get; }
        int CurrentScore { get; }
        void InitScore(int[] scores, int[] weights);
        void LeaderboardInc(ScoreValueType valueType, int value);
        int LeaderboardValue(ScoreValueType valueType);
        void ShowUI();
    }
}
