// Stand-in for the Unity engine (UnityEngine): IMGUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent, Event).
// Each call draws one text line into GUI.FrameLines, e.g. "Button 'Play' (10,20,100,40)" (a texture shows
// as [name]). As the engine calls OnGUI once per event, a frame with a scripted click (a MouseUp event) or
// GUI.ScriptedEvent (e.g. a KeyUp) has an OnGUI pass for that event first (GUI.BeginEventRecord()), then the
// Repaint pass (GUI.BeginFrameRecord()), whose lines are the frame's record.
// Scripted input: GUI.ScriptedClick (button text, texture name or GUIContent text) or GUI.ScriptedClickAt
// (a screen point inside a drawn button, after GUI.matrix and groups) makes that button return true once, in
// the MouseUp pass; GUI.ScriptedText is returned once by the next TextField. Event.current is set only in the
// frame's OnGUI passes (null in Update).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum EventType { MouseUp = 1, KeyUp = 5, Repaint = 7 }
	public enum TextAnchor { UpperLeft, UpperCenter, LowerCenter = 7 }
	public enum FontStyle { Normal, Bold }

	public class Event
	{
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;

		internal static Event frameEvent;
		internal static int frame = -1;
		public static Event current
		{
			get => frame == Time.frameCount ? frameEvent : null;
			set { frameEvent = value; frame = Time.frameCount; }
		}
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent(string text) { this.text = text ?? ""; }
		public GUIContent(Texture image) { this.image = image; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			if (other == null) return;
			name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active);
		}
		static GUIStyleState Copy(GUIStyleState s) => new GUIStyleState { textColor = s.textColor, background = s.background };
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static readonly List<string> FrameLines = new List<string>();
		public static string ScriptedClick;
		public static Vector2? ScriptedClickAt;
		public static string ScriptedText;
		public static Event ScriptedEvent;

		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin = defaultSkin;
		static readonly List<Vector2> groups = new List<Vector2>();

		public static GUISkin skin { get => currentSkin; set => currentSkin = value ?? defaultSkin; }
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		public static bool enabled = true;

		public static void BeginFrameRecord()
		{
			FrameLines.Clear(); groups.Clear();
			matrix = Matrix4x4.identity; depth = 0; enabled = true; currentSkin = defaultSkin;
			Event.current = new Event();
		}

		/// <summary>Starts the pass of a scripted key event or click, if there is one (true).</summary>
		internal static bool BeginEventRecord()
		{
			if (ScriptedEvent == null && ScriptedClick == null && ScriptedClickAt == null) return false;
			BeginFrameRecord();
			Event.current = ScriptedEvent ?? new Event { type = EventType.MouseUp };
			ScriptedEvent = null;
			return true;
		}

		static string Show(string text, Texture image) =>
			image != null ? "[" + image.name + "]" + (string.IsNullOrEmpty(text) ? "" : " '" + text + "'") : "'" + text + "'";

		static void Record(string kind, Rect r, string text, Texture image)
		{
			FrameLines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2},{3},{4},{5}){6}",
				kind, Show(text, image), r.x, r.y, r.width, r.height, enabled ? "" : " disabled"));
		}

		static bool Clicked(Rect r, string text, Texture image)
		{
			if (!enabled || Event.current.type != EventType.MouseUp) return false;
			if (ScriptedClick != null && (ScriptedClick == text || (image != null && ScriptedClick == image.name)))
			{
				ScriptedClick = null;
				return true;
			}
			if (ScriptedClickAt.HasValue)
			{
				Vector2 o = Vector2.zero;
				foreach (Vector2 g in groups) o += g;
				Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + o.x, r.y + o.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax + o.x, r.yMax + o.y, 0));
				Vector2 p = ScriptedClickAt.Value;
				if (p.x >= Math.Min(a.x, b.x) && p.x < Math.Max(a.x, b.x) && p.y >= Math.Min(a.y, b.y) && p.y < Math.Max(a.y, b.y))
				{
					ScriptedClickAt = null;
					return true;
				}
			}
			return false;
		}

		public static void Label(Rect r, string text) => Record("Label", r, text, null);
		public static void Label(Rect r, Texture image) => Record("Label", r, null, image);
		public static void Label(Rect r, string text, GUIStyle style) => Label(r, text);

		public static void Box(Rect r, string text) => Record("Box", r, text, null);
		public static void Box(Rect r, Texture image) => Record("Box", r, null, image);
		public static void Box(Rect r, GUIContent c) => Record("Box", r, c?.text, c?.image);

		static bool DoButton(string kind, Rect r, string text, Texture image) { Record(kind, r, text, image); return Clicked(r, text, image); }
		public static bool Button(Rect r, string text) => DoButton("Button", r, text, null);
		public static bool Button(Rect r, Texture image) => DoButton("Button", r, null, image);

		public static string TextField(Rect r, string text)
		{
			if (enabled && ScriptedText != null) { text = ScriptedText; ScriptedText = null; }
			Record("TextField", r, text, null);
			return text;
		}

		public static void BeginGroup(Rect r) { Record("BeginGroup", r, "", null); groups.Add(new Vector2(r.x, r.y)); }
		public static void EndGroup() { FrameLines.Add("EndGroup"); if (groups.Count > 0) groups.RemoveAt(groups.Count - 1); }
	}

	public static class GUILayout
	{
		static bool Layout(string kind, string text)
		{
			GUI.FrameLines.Add(kind + " '" + text + "' (layout)" + (GUI.enabled ? "" : " disabled"));
			if (kind != "Button" || !GUI.enabled || Event.current.type != EventType.MouseUp || GUI.ScriptedClick == null || GUI.ScriptedClick != text) return false;
			GUI.ScriptedClick = null;
			return true;
		}
		public static void Box(string text) => Layout("Box", text);
		public static bool Button(string text) => Layout("Button", text);
	}
}
