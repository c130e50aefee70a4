// Stand-in for the Unity engine (UnityEngine): Screen, SystemInfo, QualitySettings,
// KeyCode, Touch and the Android Java bridge (AndroidJavaObject/AndroidJavaClass, state only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Print = 316, SysReq = 317, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
		JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
		JoystickButton18, JoystickButton19
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; private set; } = true;
		public static float dpi = 160f;
		public static bool showCursor = true;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class SystemInfo
	{
		public static string deviceModel => Environment.MachineName;
		public static string operatingSystem => Environment.OSVersion.ToString();
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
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

	/// <summary>No Java here: static fields answer from Fields ("class.field"), calls are recorded in Calls.</summary>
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
		public static readonly List<string> Calls = new List<string>();
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		object Answer(Type t, string key)
		{
			if (Fields.TryGetValue(className + "." + key, out object v)) return v;
			if (typeof(AndroidJavaObject).IsAssignableFrom(t)) return new AndroidJavaObject(className + "." + key);
			return t.IsValueType ? Activator.CreateInstance(t) : null;
		}
		void Record(string method, object[] args) => Calls.Add(className + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")");

		public void Call(string method, params object[] args) => Record(method, args);
		public T Call<T>(string method, params object[] args) { Record(method, args); return (T)Answer(typeof(T), method + "()"); }
		public void CallStatic(string method, params object[] args) => Record(method, args);
		public T CallStatic<T>(string method, params object[] args) { Record(method, args); return (T)Answer(typeof(T), method + "()"); }
		public T Get<T>(string field) => (T)Answer(typeof(T), field);
		public T GetStatic<T>(string field) => (T)Answer(typeof(T), field);
		public void Set<T>(string field, T value) => Fields[className + "." + field] = value;
		public void SetStatic<T>(string field, T value) => Fields[className + "." + field] = value;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
