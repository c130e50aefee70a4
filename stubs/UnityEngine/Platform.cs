// Stand-in for the Unity engine (UnityEngine): Screen, SystemInfo, QualitySettings,
// KeyCode, Touch and the Android Java bridge (AndroidJavaObject/AndroidJavaClass: no Java, fields answer).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Ended = 3, Canceled }

	public enum KeyCode
	{
		None = 0, Return = 13, Pause = 19, Escape = 27, Space = 32, Alpha1 = 49, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6,
		A = 97, D = 100, E = 101, Q = 113, S = 115, W = 119, UpArrow = 273, DownArrow, RightArrow, LeftArrow, F6 = 287,
		Print = 316, SysReq = 317, Menu = 319,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton10 = 340, JoystickButton11
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool showCursor = true;
		/// <summary>
		/// Width and height change at once and the full-screen flag is ignored, whereas Unity
		/// switches resolution only when the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class SystemInfo
	{
		public static string deviceModel => Environment.MachineName;
		public static string operatingSystem => Environment.OSVersion.ToString();
		/// <summary>
		/// Reports the memory available to .NET's garbage collector, in megabytes, not the
		/// machine's RAM as Unity does.
		/// </summary>
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
		/// <summary>
		/// Always 0 here; Unity reports the graphics card's memory in megabytes.
		/// </summary>
		public static int graphicsMemorySize => 0;
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Math.Max(0, Math.Min(index, names.Length - 1));
	}

	/// <summary>No Java here: static fields answer from Fields ("class.field"); a call reaches nothing.</summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Answers by "class.field"; the device's API level (android.os.Build$VERSION.SDK_INT) is a setting, GAME_ANDROID_SDK, else 0.</summary>
		public static readonly Dictionary<string, object> Fields = Device();
		static Dictionary<string, object> Device()
		{
			var d = new Dictionary<string, object>();
			if (int.TryParse(Environment.GetEnvironmentVariable("GAME_ANDROID_SDK"), out int sdk)) d["android.os.Build$VERSION.SDK_INT"] = sdk;
			return d;
		}
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		object Answer(Type t, string key)
		{
			if (Fields.TryGetValue(className + "." + key, out object v)) return v;
			if (typeof(AndroidJavaObject).IsAssignableFrom(t)) return new AndroidJavaObject(className + "." + key);
			return t.IsValueType ? Activator.CreateInstance(t) : null;
		}
		public void CallStatic(string method, params object[] args) { }
		public T GetStatic<T>(string field) => (T)Answer(typeof(T), field);
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
