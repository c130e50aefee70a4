/// <summary>
/// Builds the localization keys that depend on a group, level or difficulty.
/// </summary>
public static class LK
{
	public static string GetAchievementTitle(string groupId)
	{
		return "achievement." + groupId + ".title";
	}

	public static string GetAchievementText(string groupId, int level)
	{
		return "achievement." + groupId + "." + level;
	}

	public static string GetStoryKey(int level, int difficulty)
	{
		return "ai.story.l" + level + ".d" + difficulty;
	}

	public static string GetStoryEndKey(int difficulty)
	{
		return "ai.story.end.d" + difficulty;
	}

	public static string GetMissionKey(int level, int difficulty)
	{
		return "mission.l" + level + ".d" + difficulty;
	}
}
