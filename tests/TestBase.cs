using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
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

	/// <summary>A key pressed and released, a frame each: tInput acts on the release (in OnGUI, on its KeyUp event).</summary>
	protected static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		GUI.ScriptedEvent = new Event { type = EventType.KeyUp, keyCode = key };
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
/// lives in statics, so they are set back by reflection and the engine is reset. What the game and the
/// play-games account keep in the data folder stays, as on a device.
/// </summary>
static class Restart
{
	const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	static Dictionary<FieldInfo, object> firstValues;

	/// <summary>
	/// The statics of every type outside the engine (which Engine.Reset starts afresh) go back to
	/// their values at the start of a process: a type's static initializer runs again, unless it also
	/// sets a readonly object, whose fields then take the values they had before any test ran.
	/// </summary>
	public static void Now()
	{
		Engine.Reset();
		Social.Active = null;
		bool first = firstValues == null;
		if (first) firstValues = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(BootLoader).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters || (t.Namespace ?? "").StartsWith("UnityEngine"))
				continue;
			FieldInfo[] fields = t.GetFields(Statics).Where(f => !f.IsLiteral).ToArray();
			foreach (FieldInfo f in fields.Where(f => f.IsInitOnly)) // a readonly list or table starts empty
				if (f.GetValue(null) is System.Collections.ICollection c) c.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(c, null);
			bool rerun = t.TypeInitializer != null && !fields.Any(f => f.IsInitOnly && !f.FieldType.IsPrimitive && f.FieldType != typeof(string));
			if (first && t.TypeInitializer != null && !rerun)
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in fields.Where(f => !f.IsInitOnly))
					firstValues[f] = f.GetValue(null);
			}
			foreach (FieldInfo f in fields.Where(f => !f.IsInitOnly))
				f.SetValue(null, firstValues.TryGetValue(f, out object v) ? v : null);
			if (rerun) // its initializers run again (reflection's Invoke would not run them twice)
				unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		}
		BootLoader.RestApiServer = "http://127.0.0.1:1"; // never the address written in the code; a test sets its own server
	}

	/// <summary>A start: the BootLoader object, one frame, then the game model as the first scene loads it.</summary>
	public static GameModel Boot()
	{
		new GameObject("BootLoader").AddComponent<BootLoader>();
		Engine.Step();
		return GameModel.GetInstance();
	}
}
