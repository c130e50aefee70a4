/// <summary>
/// Text lookup by key in the current language (kept by LocalizationOld).
/// </summary>
public static class Localizer
{
	/// <summary>
	/// The language name, e.g. "English.en"; setting it loads that language.
	/// </summary>
	public static string currentLanguage
	{
		get { return LocalizationOld.instance.currentLanguage; }
		set { LocalizationOld.instance.currentLanguage = value; }
	}

	/// <summary>
	/// The code after the first dot of the language name, e.g. "en" or "zh-CN".
	/// </summary>
	public static string LanguageCode
	{
		get
		{
			string name = currentLanguage;
			int i = name == null ? -1 : name.IndexOf('.');
			return i < 0 ? name : name.Substring(i + 1);
		}
	}

	/// <summary>
	/// With args the text is formatted with them ({0}, {1}, ...).
	/// </summary>
	public static string Get(string key, params object[] args)
	{
		string text = LocalizationOld.instance.Get(key);
		return args == null || args.Length == 0 ? text : string.Format(text, args);
	}
}
