// Stand-in for NGUI (outside Unity library): UIRoot, UICamera, NGUITools, EventDelegate, RealTime and
// the static Localization, which hands on to the game's own Localizer and Locales.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>Every enabled root is in UIRoot.list.</summary>
public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	/// <summary>Sends the message to every object under every root.</summary>
	public static void Broadcast(string funcName)
	{
		foreach (UIRoot root in list.ToArray())
			if (root != null && root.gameObject != null) root.gameObject.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// The selection: setting selectedObject sends OnSelect(false) to the old object and OnSelect(true)
/// to the new one.
/// </summary>
public class UICamera : MonoBehaviour
{
	static GameObject mSelected;

	public string scrollAxisName = "Mouse ScrollWheel";
	public bool useController;
	public bool useKeyboard = true;

	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (value != null) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

/// <summary>A callback, or a method (without parameters) of a target behaviour called by name.</summary>
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute()
	{
		if (mCallback != null) { mCallback(); return; }
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null) { m.Invoke(target, null); return; }
		}
		Debug.LogError("EventDelegate: " + target.GetType() + " has no method " + methodName);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) if (del != null) del.Execute();
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate del in list) if (del.mCallback == callback) return del;
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}
}

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
}

/// <summary>NGUI's language switch, handed on to the game's Localizer; a change re-localizes the UI.</summary>
public static class Localization
{
	public static string[] knownLanguages { get { return Locales.Languages; } }

	public static string language
	{
		get { return Localizer.currentLanguage; }
		set
		{
			if (value == Localizer.currentLanguage) return;
			Localizer.currentLanguage = value;
			UIRoot.Broadcast("OnLocalize");
		}
	}
}
