/*
 * Holds a fixed set of build flags, all set to true, and formats them for the boot log. The output
 * is "define #7: " followed by each key in sorted order, with '!' before any key whose flag is
 * false.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Not all defines, some are custom.
/// </summary>
public class Defines
{
	private SortedDictionary<string, bool> defines = new SortedDictionary<string, bool>();
	public Defines()
	{
		defines.Add("*EVERYPLAY_ANDROID*", true);
		defines.Add("USE_GOOGLE_PLAY", true);
		defines.Add("USE_GAME_ANALYTICS", true);
		defines.Add("USE_FACEBOOK", true);

		defines.Add("USE_AMAZON_ADS", true);
		defines.Add("USE_WAPPIER", true);

		defines.Add("USE_DOWNLOAD_OBB", true);
	}

	public string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("define #").Append(defines.Count).Append(": ");
		foreach(string define in defines.Keys)
		{
			if(!defines[define]) sb.Append('!');
			sb.Append(define).Append(' ');
		}
		// Drops the trailing space; the prefix guarantees the builder is not empty here.
		if(sb.Length > 0) sb.Length--;
		return sb.ToString();
	}
}
