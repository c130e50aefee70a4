/*
 * Gives per-platform leaderboard id maps for the single key "main_high_scores", which the Amazon
 * and Apple maps keep unchanged. Each static builder returns a new one-entry dictionary per call.
 */
using System.Collections.Generic;

namespace EVDEFEN
{
	public abstract class GCL
	{
		protected GCL()
		{
		}
		
		public static Dictionary<string, string> getAmazonLeaderboardIdMap()
		{
			Dictionary<string, string> _rtn = new Dictionary<string, string>();
			_rtn.Add("main_high_scores", "main_high_scores");
			return _rtn;
		}
		
		public static Dictionary<string, string> getAppleLeaderboardIdMap()
		{
			Dictionary<string, string> _rtn = new Dictionary<string, string>();
			_rtn.Add("main_high_scores", "main_high_scores");
			return _rtn;
		}
		
		public static Dictionary<string, string> getGooglePlayLeaderboardIdMap()
		{
			Dictionary<string, string> _rtn = new Dictionary<string, string>();
			// Only Google Play renames the key, to a fixed uppercase id.
			_rtn.Add("main_high_scores", "GOOGLE_PLAY_LEADERBOARD_ID_MAIN_HIGH_SCORES");
			return _rtn;
		}
	}
}
