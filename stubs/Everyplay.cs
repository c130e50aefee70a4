// Stand-in for the Everyplay replay recording plugin: no capture. It keeps the recording state
// (recording, paused) and counts the finished recordings in Everyplay.Recordings.
using System;
using System.IO;
using UnityEngine;

public static class Everyplay
{
	/// <summary>The recorder is ready at once and stays so: a new listener hears "ready" when it subscribes, and no listener is kept.</summary>
	public static event Action<bool> ReadyForRecording
	{
		add { if (value != null) value(IsRecordingSupported()); }
		remove { }
	}
	public static event Action RecordingStarted;
	public static event Action RecordingStopped;
	public static event Action<string> ThumbnailReadyAtFilePath;

	/// <summary>How many recordings were finished.</summary>
	public static int Recordings;

	private static bool recording, paused;

	public static bool IsSupported() { return true; }
	public static bool IsRecordingSupported() { return true; }
	public static bool IsRecording() { return recording; }
	public static bool IsPaused() { return recording && paused; }

	public static void StartRecording()
	{
		if (recording) return;
		recording = true;
		paused = false;
		if (RecordingStarted != null) RecordingStarted();
	}

	public static void StopRecording()
	{
		if (!recording) return;
		recording = false;
		Recordings++;
		paused = false;
		if (RecordingStopped != null) RecordingStopped();
	}

	public static void PauseRecording() { if (recording) paused = true; }
	public static void ResumeRecording() { if (recording) paused = false; }

	/// <summary>Nothing reads a recording's tags back, so none are kept.</summary>
	public static void SetMetadata(string key, object value) { }

	public static void ShowSharingModal() { } // no native UI here
	public static void ShowWithPath(string path) { }

	public static void LoadThumbnailFromFilePath(string filePath, Action<Texture2D> onSuccess, Action<string> onError)
	{
		if (filePath != null && File.Exists(filePath)) { if (onSuccess != null) onSuccess(new Texture2D(2, 2)); }
		else if (onError != null) onError("File not found: " + filePath);
	}
}
