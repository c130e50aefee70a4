using System;
using System.IO;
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
		Engine.Reset();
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
		Engine.Reset();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
