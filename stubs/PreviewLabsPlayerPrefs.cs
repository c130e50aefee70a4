// Stand-in for PreviewLabs.PlayerPrefs (outside Unity library): the file-backed prefs of older game
// versions, read from their own file (FilePlayerPrefs.txt, apart from the engine's PlayerPrefs.txt). The file is plain text, one "key:type:value" line each, with
// type int, float, bool (true/false) or string; a key of another type or a line not in this form
// reads as absent.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public static string fileName { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "FilePlayerPrefs.txt"); } }

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int i;
			return TryGet(key, "int", out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			string value;
			bool b;
			return TryGet(key, "bool", out value) && bool.TryParse(value, out b) ? b : defaultValue;
		}

		static bool TryGet(string key, string type, out string value)
		{
			value = null;
			string file = fileName;
			if (!File.Exists(file)) return false;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split(new char[] { ':' }, 3);
				if (parts.Length == 3 && parts[0] == key && parts[1] == type) value = parts[2].Trim();
			}
			return value != null;
		}
	}
}
