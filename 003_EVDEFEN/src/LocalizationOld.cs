using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the preloaded language text assets and the texts of the current language. A text asset
/// has one "key = text" line per key; "\n" in a text stands for a line break. Choosing a language
/// keeps it in PlayerPrefs "Language" for the next start.
/// </summary>
public class LocalizationOld
{
	private static LocalizationOld mInstance;

	public static LocalizationOld instance
	{
		get
		{
			if (mInstance == null) mInstance = new LocalizationOld();
			return mInstance;
		}
	}

	public TextAsset[] languages;

	private string mLanguage;
	private Dictionary<string, string> mTexts = new Dictionary<string, string>();

	/// <summary>
	/// Setting a name with no preloaded asset changes nothing.
	/// </summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			if (languages == null || value == mLanguage) return;
			foreach (TextAsset asset in languages)
			{
				if (asset == null || asset.name != value) continue;
				Dictionary<string, string> texts = new Dictionary<string, string>();
				foreach (string line in asset.text.Split('\n'))
				{
					int i = line.IndexOf('=');
					if (i > 0) texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim().Replace("\\n", "\n");
				}
				mTexts = texts;
				mLanguage = value;
				PlayerPrefs.SetString("Language", value);
				PlayerPrefs.Save();
				return;
			}
		}
	}

	/// <summary>
	/// A key that is not found reads back as the key itself.
	/// </summary>
	public string Get(string key)
	{
		string text;
		return key != null && mTexts.TryGetValue(key, out text) ? text : key;
	}
}
