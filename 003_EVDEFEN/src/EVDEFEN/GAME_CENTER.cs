/*
 * Maps a service name ("amazon", "apple" or "google") to the matching achievement or leaderboard
 * ID dictionary from GCA or GCL. The match is an exact, case-sensitive string comparison. Any
 * other name, including null, returns null, so callers must check the result. The prefix,
 * separator and default high score constants are not used by these methods.
 */
namespace EVDEFEN
{
    public abstract class GAME_CENTER
    {
        public const string AMAZON_GAME_CIRCLE = "amazon";
        public const string APPLE_GAME_CENTER = "apple";
        public const string GOOGLE_PLAY = "google";

        public const string TG_ACHIEVEMENT_PREFIX  = "com.melrotor.tg.";
        public const string TG_ACHIEVEMENT_SEPARATOR = ".";

        public const string AMAZON_ACHIEVEMENT_PREFIX = "tg_";
        public const string AMAZON_ACHIEVEMENT_SEPARATOR = "_";

        public const string DEFAULT_HIGH_SCORE_ID = "main_high_scores";
        

        /// <summary>
        /// Each service constant selects one GCA getter; the constants are distinct, so at most one
        /// branch runs.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string , string> getAchievementIdMap(string serviceName)
        {
            if (serviceName == AMAZON_GAME_CIRCLE)
            {
                return GCA.getAmazonAchievementIdMap();

            }
            if (serviceName == APPLE_GAME_CENTER)
            {
                return GCA.getAppleAchievementIdMap();

            }
            if (serviceName == GOOGLE_PLAY)
            {
                return GCA.getGooglePlayAchievementIdMap();
            }
            return null;
        }
        /// <summary>
        /// Same dispatch as getAchievementIdMap, but over GCL's leaderboard maps.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string , string> getLeaderboardIdMap(string serviceName)
        {
            if (serviceName == AMAZON_GAME_CIRCLE)
            {
                return GCL.getAmazonLeaderboardIdMap();

            }
            if (serviceName == APPLE_GAME_CENTER)
            {
                return GCL.getAppleLeaderboardIdMap();

            }
            if (serviceName == GOOGLE_PLAY)
            {
                return GCL.getGooglePlayLeaderboardIdMap();
            }
            return null;
        }
    }
}
