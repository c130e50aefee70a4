using System;
using System.IO;
using System.Reflection;
using EVDEFEN;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in afresh in a data folder of its own.
/// </summary>
public abstract class TestBase : IDisposable
{
	protected readonly string DataDir;

	protected TestBase()
	{
		DataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		Engine.EchoLog = false;
		Engine.DataDir = DataDir;
		Restart.Now();
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (var t in components)
			go.AddComponent(t);
		return go;
	}

	/// <summary>A key pressed and released, a frame each: tInput acts on the release.</summary>
	protected static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}

	public virtual void Dispose()
	{
		Restart.Now();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}

/// <summary>
/// A new start of the game in the same process. The game has no reset of its own: its start-up state
/// lives in statics (BootLoader's init flag and cached file names, the GameModel singleton, MyGame's
/// achievement manager and leaderboard, the language, the proxy), so they are cleared by reflection
/// and the engine is reset; the play-games account of the stand-in is a new one too (a new process),
/// unless keepAccount: then it keeps what it was told, as the service does, but is signed out.
/// </summary>
static class Restart
{
	public static void Now(bool keepAccount = false)
	{
		Engine.Reset();
		Set(typeof(BootLoader), "initialized", false);
		foreach (string f in new[] { "_SaveGameFileName", "_GameModelFileName", "_InventoryFileName", "_AchievementsFileName", "_LocalSaveFileName" })
			Set(typeof(BootLoader), f, null);
		BootLoader.tgService = null;
		Set(typeof(GameModel), "GameModelInstance", null);
		Set(typeof(MyGame), "_AchievementManager", null);
		Set(typeof(MyGame), "_Leaderboard", new ScoreManager());
		Set(typeof(MyGame), "scoresLoaded", false);
		Set(typeof(LocalizationOld), "mInstance", null);
		Set(typeof(TGEventProxy), "Instance", null);
		if (keepAccount) GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
		else { Set(typeof(GooglePlayGames.PlayGamesPlatform), "sInstance", null); Social.Active = null; }
	}

	/// <summary>A start: the BootLoader object, one frame, then the game model as the first scene loads it.</summary>
	public static GameModel Boot()
	{
		new GameObject("BootLoader").AddComponent<BootLoader>();
		Engine.Step();
		return GameModel.GetInstance();
	}

	static void Set(Type t, string field, object value)
	{
		t.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
	}
}
