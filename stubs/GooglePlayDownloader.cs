// Stand-in for the Google Play OBB downloader plugin (GooglePlayDownloader): the expansion files
// live under Application.persistentDataPath/Android/obb/<package>; FetchOBB has no store to
// download from, so it puts the main expansion file in place (state only) and counts the fetch.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public const string Package = "com.example.app01";
	public const int VersionCode = 1;
	/// <summary>How many times FetchOBB ran, for tests.</summary>
	public static int FetchCount;

	public static bool RunningOnAndroid() { return Application.platform == RuntimePlatform.Android; }

	/// <summary>The expansion folder, or null when the data folder is not there (no external storage).</summary>
	public static string GetExpansionFilePath()
	{
		string root = Application.persistentDataPath;
		if (string.IsNullOrEmpty(root) || !Directory.Exists(root)) return null;
		return Path.Combine(root, "Android", "obb", Package);
	}

	public static string GetMainOBBPath(string expansionFilePath) { return Existing(expansionFilePath, "main"); }

	public static string GetPatchOBBPath(string expansionFilePath) { return Existing(expansionFilePath, "patch"); }

	public static void FetchOBB()
	{
		string dir = GetExpansionFilePath();
		if (dir == null) return;
		Directory.CreateDirectory(dir);
		string file = Path.Combine(dir, FileName("main"));
		if (!File.Exists(file)) File.WriteAllBytes(file, new byte[0]);
		FetchCount++;
	}

	private static string FileName(string kind) { return kind + "." + VersionCode + "." + Package + ".obb"; }

	private static string Existing(string dir, string kind)
	{
		if (dir == null) return null;
		string file = Path.Combine(dir, FileName(kind));
		return File.Exists(file) ? file : null;
	}
}
