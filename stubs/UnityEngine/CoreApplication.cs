// Stand-in for the Unity engine (UnityEngine): Application (levels, paths in the folder named by GAME_DATA_DIR
// or a fresh temp folder, platform Android), PlayerPrefs kept in a file, Resources.Load of the game's
// text assets, TextAsset and Debug (written to the console while Engine.EchoLog).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXWebPlayer = 3, WindowsWebPlayer = 5, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { English = 10 }

	public static class Application
	{
		static string root;
		static string levelName = "";
		static int levelIndex;

		internal static string DataRoot
		{
			get
			{
				if (root == null)
				{
					string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					root = string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N").Substring(0, 8)) : dir;
				}
				return root;
			}
			set => root = value;
		}
		static string Dir(string sub) { string d = Path.Combine(DataRoot, sub); Directory.CreateDirectory(d); return d; }
		internal static void SetLevel(string name, int index) { levelName = name; levelIndex = index; }

		/// <summary>
		/// Fixed at Android in this stub, unlike Unity, which reports the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		/// <summary>
		/// Always reachable over a local network here, unlike Unity, which reports the device's
		/// current connection state.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string unityVersion => "4.6";
		public static string persistentDataPath => Dir("persistent");
		public static string dataPath => Dir("data");
		public static string streamingAssetsPath => Dir("data/StreamingAssets");
		public static string loadedLevelName => levelName;
		public static int loadedLevel => levelIndex;

		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		public static void Quit() => Engine.RequestQuit();
		/// <summary>No browser here, and nothing reads an opened address back, so none is kept.</summary>
		public static void OpenURL(string url) { }

		/// <summary>Writes a small black PNG (the stand-in renders nothing).</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			string path = filename.Replace('\\', '/');
			if (!Path.IsPathRooted(path)) path = Path.Combine(persistentDataPath, path);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// The superSize argument is ignored here, while Unity multiplies the capture
			// resolution by it.
			const int w = 8, h = 8;
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				z.Write(new byte[(w * 3 + 1) * h], 0, (w * 3 + 1) * h);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", new byte[] { 0, 0, 0, w, 0, 0, 0, h, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			File.WriteAllBytes(path, png.ToArray());
		}
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[data.Length + 4];
			Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			crc = ~crc;
			s.Write(BigEndian((uint)data.Length), 0, 4);
			s.Write(body, 0, body.Length);
			s.Write(BigEndian(crc), 0, 4);
		}
		static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
	}

	/// <summary>Key/value prefs kept in persistentDataPath/PlayerPrefs.txt, one "kind TAB key TAB value" per line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, KeyValuePair<char, string>> prefs;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unesc(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
		internal static void Reload()
		{
			prefs = new Dictionary<string, KeyValuePair<char, string>>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length == 3 && p[0].Length == 1) prefs[Unesc(p[1])] = new KeyValuePair<char, string>(p[0][0], Unesc(p[2]));
			}
		}
		static Dictionary<string, KeyValuePair<char, string>> Prefs { get { if (prefs == null) Reload(); return prefs; } }
		static string Get(string key, char kind) => Prefs.TryGetValue(key, out var v) && v.Key == kind ? v.Value : null;
		/// <summary>
		/// Every set writes the whole file at once, while Unity keeps changes in memory until Save
		/// or quit.
		/// </summary>
		static void Put(string key, char kind, string value) { Prefs[key] = new KeyValuePair<char, string>(kind, value); Save(); }

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Get(key, 'i') is string s ? int.Parse(s) : defaultValue;
		public static void SetInt(string key, int value) => Put(key, 'i', value.ToString());
		public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
		public static void SetString(string key, string value) => Put(key, 's', value ?? "");
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var p in Prefs) sb.Append(p.Value.Key).Append('\t').Append(Esc(p.Key)).Append('\t').Append(Esc(p.Value.Value)).Append('\n');
			File.WriteAllText(FilePath, sb.ToString());
		}
	}

	public class TextAsset : Object
	{
		byte[] data = new byte[0];
		public TextAsset() { }
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
		public string text => new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
	}

	/// <summary>Loads from the parts' Resources folders (<game root>/*/Resources/<path>.txt|.bytes|...); the game root
	/// is GAME_ROOT or the first folder holding Game.csproj above the program.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] extensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", "" };

		static string GameRoot()
		{
			string env = Environment.GetEnvironmentVariable("GAME_ROOT");
			if (!string.IsNullOrEmpty(env)) return env;
			foreach (string start in new[] { Path.GetDirectoryName(typeof(Resources).Assembly.Location), AppContext.BaseDirectory })
				for (string d = start; !string.IsNullOrEmpty(d); d = Path.GetDirectoryName(d))
					if (File.Exists(Path.Combine(d, "Game.csproj"))) return d;
			return null;
		}

		static string FindFile(string path)
		{
			string rootDir = GameRoot();
			if (rootDir == null) return null;
			foreach (string part in Directory.GetDirectories(rootDir))
			{
				string res = Path.Combine(part, "Resources");
				if (!Directory.Exists(res)) continue;
				foreach (string ext in extensions)
				{
					string f = Path.Combine(res, path + ext);
					if (File.Exists(f)) return f;
				}
			}
			return null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = type.FullName + ":" + path;
			if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
			Object result = null;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null) result = new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
			}
			else if (type == typeof(GameObject)) result = Engine.NewPrefab(Path.GetFileName(path));
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
			{
				// Any other loadable type yields a fresh empty object named after the path even
				// when no such asset exists, unlike Unity, which returns null for a missing asset.
				result = (Object)Activator.CreateInstance(type, true);
				result.name = Path.GetFileName(path);
			}
			if (result != null) loaded[key] = result;
			return result;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Fixed false here, unlike Unity, which reports true in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild => false;
		static void Write(string kind, object message)
		{
			// Messages are dropped unless Engine.EchoLog is set, while Unity always writes them to
			// its log.
			if (Engine.EchoLog) Console.WriteLine(kind + ": " + (message ?? "Null"));
		}
		public static void Log(object message) => Write("Log", message);
		public static void LogWarning(object message) => Write("Warning", message);
		public static void LogError(object message) => Write("Error", message);
		public static void LogException(Exception exception)
		{
			Engine.Exceptions.Add(exception);
			Write("Exception", exception);
		}
		/// <summary>
		/// DrawLine and DrawRay have empty bodies here, while Unity draws them in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
