// Stand-in for the Everyplay replay recording plugin: no capture. It keeps the recording state
// (recording, paused, metadata) and lists each finished recording in Everyplay.Recordings.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Everyplay
{
	public class Recording
	{
		public float StartTime, StopTime;
		public Dictionary<string, object> Metadata = new Dictionary<string, object>();
	}

	private static Action<bool> readyForRecording;
	/// <summary>The recorder is ready at once, so a new listener hears "ready" when it subscribes.</summary>
	public static event Action<bool> ReadyForRecording
	{
		add { readyForRecording += value; if (value != null) value(IsRecordingSupported()); }
		remove { readyForRecording -= value; }
	}
	public static event Action RecordingStarted;
	public static event Action RecordingStopped;
	public static event Action<string> ThumbnailReadyAtFilePath;

	public static readonly List<Recording> Recordings = new List<Recording>();

	private static Recording current;
	private static bool paused;

	public static bool IsSupported() { return true; }
	public static bool IsRecordingSupported() { return true; }
	public static bool IsRecording() { return current != null; }
	public static bool IsPaused() { return current != null && paused; }

	public static void StartRecording()
	{
		if (current != null) return;
		current = new Recording { StartTime = Time.time };
		paused = false;
		if (RecordingStarted != null) RecordingStarted();
	}

	public static void StopRecording()
	{
		if (current == null) return;
		current.StopTime = Time.time;
		Recordings.Add(current);
		current = null;
		paused = false;
		if (RecordingStopped != null) RecordingStopped();
	}

	public static void PauseRecording() { if (current != null) paused = true; }
	public static void ResumeRecording() { if (current != null) paused = false; }

	/// <summary>Tags the recording in progress; with none running there is nothing to tag.</summary>
	public static void SetMetadata(string key, object value) { if (current != null) current.Metadata[key] = value; }

	public static void ShowSharingModal() { } // no native UI here
	public static void ShowWithPath(string path) { }

	public static void LoadThumbnailFromFilePath(string filePath, Action<Texture2D> onSuccess, Action<string> onError)
	{
		if (filePath != null && File.Exists(filePath)) { if (onSuccess != null) onSuccess(new Texture2D(2, 2)); }
		else if (onError != null) onError("File not found: " + filePath);
	}
}
