/// <summary>
/// The language text assets the game ships, by name ("Language.code"); BootLoader replaces the list
/// in some modes.
/// </summary>
public static class Locales
{
	public static string[] Languages = new string[] { "English.en", "Chinese.zh-CN" };
}
