// Stand-in for the Unity engine (UnityEngine): Time (advanced by the Engine loop, scaled by timeScale) and
// Input (answers a scripted input state set through Input.SetKey/SetButton/SetAxis/SetJoystickNames).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float now, dt, realNow, fixedNow, fixedStep = 0.02f, scale = 1f;
		static int frames;
		internal static bool inFixed;

		public static float time => now;
		public static float deltaTime => inFixed ? fixedStep : dt;
		public static float smoothDeltaTime => dt;
		public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
		public static float realtimeSinceStartup => realNow;
		public static int frameCount => frames;
		public static float fixedDeltaTime { get => fixedStep; set => fixedStep = value; }
		public static float fixedTime => fixedNow;

		internal static void Reset() { now = dt = realNow = fixedNow = 0f; frames = 0; scale = 1f; fixedStep = 0.02f; inFixed = false; }
		internal static void BeginFrame(float step) { frames++; dt = step * scale; now += dt; realNow += step; }
		internal static void BeginFixed() { inFixed = true; fixedNow += fixedStep; }
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly Dictionary<string, int> upAt = new Dictionary<string, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, float> keyAxes = new Dictionary<string, float>();
		static readonly List<Touch> touchList = new List<Touch>();
		static Vector3 accel;
		static string[] joysticks = new string[0];
		static int resetFrame = -1;

		internal static void Reset()
		{
			held.Clear(); upAt.Clear(); axes.Clear(); keyAxes.Clear(); touchList.Clear();
			accel = new Vector3(0, 0, 0); joysticks = new string[0]; resetFrame = -1;
		}

		static string Key(KeyCode k) => "key:" + k.ToString().ToLowerInvariant();
		static string Key(string name)
		{
			string n = name.Replace(" ", "").ToLowerInvariant();
			if (n.Length == 1 && char.IsDigit(n[0])) n = "alpha" + n;
			else if (n == "up" || n == "down" || n == "left" || n == "right") n += "arrow";
			else if (n == "enter") n = "return";
			return "key:" + n;
		}
		static void Set(string id, bool down)
		{
			if (down == held.Contains(id)) return;
			if (down) held.Add(id);
			else { held.Remove(id); upAt[id] = Time.frameCount + 1; }
		}
		static bool Live => resetFrame != Time.frameCount;
		static bool Held(string id) => Live && held.Contains(id);
		static bool Up(string id) => Live && upAt.TryGetValue(id, out int f) && f == Time.frameCount;

		// scripted state (host side)
		public static void SetKey(KeyCode key, bool down) => Set(Key(key), down);
		public static void SetKey(string key, bool down) => Set(Key(key), down);
		public static void SetButton(string buttonName, bool down) => Set("button:" + buttonName, down);
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void SetJoystickNames(params string[] names) => joysticks = names ?? new string[0];

		// the engine side the scripts call
		public static bool GetKey(KeyCode key) => Held(Key(key));
		public static bool GetKeyUp(KeyCode key) => Up(Key(key));
		public static bool GetButton(string buttonName) => Held("button:" + buttonName);
		public static float GetAxis(string axisName) => !Live ? 0f : axes.TryGetValue(axisName, out float v) ? v : keyAxes.TryGetValue(axisName, out v) ? v : 0f;
		// As Unity's default input settings: the arrow keys and WASD also drive Horizontal and Vertical. Each frame (the
		// engine calls this first) the value moves by 3 a second toward the keys' direction, or back to 0 with none held;
		// a key against the value's sign snaps it to 0 first. A tap of one frame stays far below a full stick.
		internal static void BeginFrame()
		{
			KeyAxis("Horizontal", KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
			KeyAxis("Vertical", KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
		}
		static void KeyAxis(string axisName, KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2)
		{
			float target = (GetKey(plus) || GetKey(plus2) ? 1f : 0f) - (GetKey(minus) || GetKey(minus2) ? 1f : 0f), step = 3f * Time.deltaTime;
			keyAxes.TryGetValue(axisName, out float v);
			if (v * target < 0f) v = 0f;
			keyAxes[axisName] = Math.Abs(target - v) <= step ? target : v + Math.Sign(target - v) * step;
		}
		public static void ResetInputAxes() { resetFrame = Time.frameCount; keyAxes.Clear(); }
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int index) => touchList[index];
		public static Vector3 acceleration => accel;
		public static string[] GetJoystickNames() => (string[])joysticks.Clone();
	}
}
