// Stand-in for the Unity engine (UnityEngine): the engine loop and its host API (Engine), coroutines,
// SendMessage by reflection, Instantiate copies and Destroy at the end of the frame.
//
// Driver API for the start program and tests (static class UnityEngine.Engine):
//   Engine.Reset()                  forget every object, coroutine, Invoke, time, input, GUI record, loaded
//                                   levels, exceptions and quit state; PlayerPrefs are reloaded from their file
//                                   (so a Reset is a "new start" that sees the saved data).
//   Engine.Step() / Run(frames) / RunSeconds(s)   one frame is: the keyboard axes, Start for components not
//                                   started yet, FixedUpdate (as often as Time.fixedDeltaTime fits), Update, Invoke
//                                   timers, coroutines, LateUpdate, OnGUI once per event (as the engine calls it:
//                                   a scripted click or key first, then GUI.BeginFrameRecord() and the Repaint),
//                                   WaitForEndOfFrame coroutines, then due Destroys, a requested level load and quit.
//   Engine.FrameTime                unscaled seconds per frame (1/30); Time.deltaTime = FrameTime * timeScale.
//   Input.SetKey(KeyCode|string, down), Input.SetButton(name, down), Input.SetAxis(name, value),
//   Input.SetJoystickNames(...): scripted input; a key
//                                   set up counts as KeyUp in the next frame only.
//   GUI.ScriptedClick (engine-rest)  text of a GUI button to click during the next OnGUI pass.
//   Engine.SendTrigger(a, b, "Enter"|"Stay"|"Exit")     OnTriggerXxx(Collider) to both objects' scripts.
//   Engine.SendCollision(a, b, "Enter"|"Stay"|"Exit")   OnCollisionXxx(Collision) to both.
//   Engine.Quit()                   OnApplicationQuit.
//   Engine.NewPrefab(name, types)   an object kept out of the scene (no Update, not found), for Instantiate.
//   Engine.LoadedLevels             every level Application.LoadLevel was asked for, in order. The load itself
//                                   happens at the end of the frame: objects not kept by DontDestroyOnLoad are
//                                   destroyed, then OnLevelWasLoaded(index) is sent. SetLoadedLevel(name) names
//                                   the first scene.
//   Engine.Exceptions               every exception a script threw inside a message (logged, not rethrown).
//                                   EchoLog writes every Debug line ("Log: ...", "Warning: ...", "Error: ...",
//                                   "Exception: ...") to the console.
//   Engine.DataDir                  the data folder (GAME_DATA_DIR; else a temp folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int kind;          // 0 next frame, 1 seconds, 2 end of frame, 3 fixed update, 4 wait for object
		internal int notBefore;     // first frame it may resume in
		internal float wake;
		internal object waitOn;
		internal Coroutine() { }
	}

	public static class Engine
	{
		/// <summary>
		/// Every frame lasts exactly this long, so Time.deltaTime changes only with timeScale;
		/// Unity measures each frame's real duration.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static bool EchoLog = true;
		public static readonly List<string> LoadedLevels = new List<string>();
		public static readonly List<string> LevelNames = new List<string>();

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static bool makingAsset, inEndOfFrame, quitPending;
		static string pendingLevel;
		static float fixedAcc;

		internal sealed class InvokeEntry { internal MonoBehaviour owner; internal string method; internal float due, rate; }

		public static IList<GameObject> Objects => SceneSnapshot();
		public static string DataDir { get => Application.DataRoot; set { Application.DataRoot = value; PlayerPrefs.Reload(); } }

		public static void Reset()
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			scene.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			Exceptions.Clear(); LoadedLevels.Clear();
			quitPending = false; pendingLevel = null; fixedAcc = 0;
			Time.Reset(); Input.Reset(); Application.SetLevel("", 0);
			GUI.BeginFrameRecord();
			PlayerPrefs.Reload();
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }
		public static void RunSeconds(float seconds) { float end = Time.realtimeSinceStartup + seconds; while (Time.realtimeSinceStartup < end - 1e-4f) Step(); }

		public static void Step()
		{
			Time.BeginFrame(FrameTime);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours(false))
				if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", null, false); }
			// As many fixed steps run as the accumulated time allows, and nothing like Unity's
			// Time.maximumDeltaTime caps them. With a fixedDeltaTime of 0.02 and 1/30 s frames,
			// frame one runs one step and leaves 0.0133; frame two reaches 0.0467, runs two steps
			// and leaves 0.0067, so each frame gets one or two steps.
			if (Time.fixedDeltaTime > 0f)
				for (fixedAcc += Time.deltaTime; fixedAcc >= Time.fixedDeltaTime; fixedAcc -= Time.fixedDeltaTime)
				{
					Time.BeginFixed();
					CallAll("FixedUpdate");
					Resume(3);
					Time.inFixed = false;
				}
			CallAll("Update");
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.due > Time.time || !invokes.Contains(e)) continue;
				if (e.rate < 0f) invokes.Remove(e); else e.due = Math.Max(e.due + e.rate, Time.time + 1e-5f);
				if (!e.owner.destroyed && e.owner.gameObject.activeInHierarchy) Call(e.owner, e.method, null, false);
			}
			Resume(0);
			CallAll("LateUpdate");
			// OnGUI runs at most twice a frame: once for a scripted event and once for the
			// repaint. Unity also sends a Layout event before each of these.
			if (GUI.BeginEventRecord()) CallAll("OnGUI");
			GUI.BeginFrameRecord();
			CallAll("OnGUI");
			inEndOfFrame = true;
			Resume(2);
			inEndOfFrame = false;
			for (int round = 0; round < 10; round++)
			{
				var due = destroyQueue.FindAll(d => d.Value <= Time.time + 1e-5f);
				if (due.Count == 0) break;
				destroyQueue.RemoveAll(d => d.Value <= Time.time + 1e-5f);
				foreach (var d in due) DestroyNow(d.Key);
			}
			if (pendingLevel != null) LoadNow();
			if (quitPending) { quitPending = false; SendToAll("OnApplicationQuit", null, false); }
		}

		// ---- objects ----
		internal static void Register(GameObject go) { go.isAsset = makingAsset; if (!makingAsset) scene.Add(go); }
		internal static List<GameObject> SceneSnapshot() => new List<GameObject>(scene);

		public static GameObject NewPrefab(string name, params Type[] components)
		{
			makingAsset = true;
			try { return new GameObject(name, components); } finally { makingAsset = false; }
		}

		internal static Array TypedArray(Type type, List<Object> items)
		{
			Type element = typeof(Object).IsAssignableFrom(type) ? type : typeof(Component);
			Array a = Array.CreateInstance(element, items.Count);
			for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
			return a;
		}

		static List<GameObject> Subtree(GameObject go)
		{
			var list = new List<GameObject> { go };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
			return list;
		}

		static IEnumerable<MonoBehaviour> Behaviours(bool activeOnly)
		{
			foreach (GameObject go in SceneSnapshot())
			{
				if (activeOnly && !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
			}
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, message, null, false);
		}

		static void SendToAll(string message, object arg, bool hasArg)
		{
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, message, arg, hasArg);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: can't add component of type " + type);
				return null;
			}
			if (go == null || go.destroyed) return null;
			if (type == typeof(Transform)) return go.transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && !rc.m_Type0.IsAbstract && go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			if (go.activeInHierarchy) Awaken(c);
			return c;
		}

		static void Awaken(Component c)
		{
			c.awoken = true;
			Call(c, "Awake", null, false);
			if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null, false);
		}

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Type t in typeof(Engine).Assembly.GetTypes())
				if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
			return types[name] = found;
		}

		internal static void ChangeActive(GameObject go, Action change)
		{
			if (go == null) { change(); return; }
			List<GameObject> sub = Subtree(go);
			bool[] before = sub.ConvertAll(g => g.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < sub.Count; i++)
			{
				GameObject g = sub[i];
				if (g.activeInHierarchy == before[i]) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c.destroyed) continue;
					if (g.activeInHierarchy)
					{
						if (!c.awoken) Awaken(c);
						else if (c is Behaviour b && b.enabled) Call(c, "OnEnable", null, false);
					}
					else
					{
						if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable", null, false);
						if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
					}
				}
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			if ((object)obj != null) destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> sub = Subtree(go);
				foreach (GameObject g in sub)
					if (g.activeInHierarchy)
						foreach (Component c in g.components.ToArray())
							if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable", null, false);
				foreach (GameObject g in sub)
					foreach (Component c in g.components.ToArray())
						if (c.awoken) Call(c, "OnDestroy", null, false);
				foreach (GameObject g in sub)
				{
					g.destroyed = true;
					scene.Remove(g);
					foreach (Component c in g.components) Forget(c);
				}
				go.transform.parentT?.children.Remove(go.transform);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c)
			{
				if (c.awoken && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable", null, false);
				if (c.awoken) Call(c, "OnDestroy", null, false);
				Forget(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, x => true);
				invokes.RemoveAll(i => i.owner == mb);
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(GameObject original, Vector3? position, Quaternion? rotation, Component wanted)
		{
			if ((object)original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneTree(original, null, map, pairs);
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			copy.name = original.name + "(Clone)";
			Transform t = copy.transform, o = original.transform;
			t.localScale = o.localScale;
			t.position = position ?? o.position;
			t.rotation = rotation ?? o.rotation;
			foreach (GameObject g in Subtree(copy))
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) if (!c.awoken && !c.destroyed) Awaken(c);
			return wanted == null ? copy : map.TryGetValue(wanted, out Object w) ? w : null;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer; go.selfActive = src.selfActive;
			map[src] = go; map[src.transform] = go.transform;
			go.transform.parentT = parent;
			parent?.children.Add(go.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		// Copies what Unity would serialize (public or [SerializeField] fields of scripts; all fields of engine
		// components), cloning arrays, lists and [Serializable] classes and pointing references into the copy.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, t)) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
		}

		static bool Serialized(FieldInfo f, Type declaring) =>
			!f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType) &&
			(declaring.Namespace == "UnityEngine" || f.IsPublic || f.IsDefined(typeof(SerializeField), false));

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			switch (v)
			{
				// A null field stays null in the copy; Unity's serializer cannot store null for a
				// field of a [Serializable] class type and gives the copy a new instance instead.
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case string _: return v;
				case Array a when a.Rank == 1:
					Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
					return na;
			}
			Type t = v.GetType();
			if (t.IsValueType || depth > 7) return v;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) nl.Add(CopyValue(item, map, depth + 1));
				return nl;
			}
			// A class without [Serializable], or a System type other than List such as a
			// Dictionary, is not copied: the copy's field gets the original's own instance. Unity
			// serializes neither, so in Unity the copy keeps whatever its own field initializer
			// made.
			if (!t.IsSerializable || t.Namespace != null && t.Namespace.StartsWith("System")) return v;
			object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(clone, CopyValue(f.GetValue(v), map, depth + 1));
			return clone;
		}

		// ---- messages ----
		internal static MethodInfo FindMethod(Type type, string name, bool hasArg)
		{
			string key = type.FullName + ":" + name + ":" + hasArg;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo other = null;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == (hasArg ? 1 : 0)) { found = m; break; }
					if (n <= 1) other = other ?? m;
				}
				found = found ?? other;
			}
			return methods[key] = found;
		}

		/// <summary>Calls a message method (private too) on one component; an IEnumerator result becomes a coroutine.</summary>
		internal static bool Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(c.GetType(), name, hasArg);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new[] { hasArg ? arg : pt.IsValueType ? Activator.CreateInstance(pt) : null };
				// a number is converted to the receiver's number type (a float sent to an int parameter is truncated)
				if (hasArg && arg != null && pt.IsPrimitive && arg.GetType().IsPrimitive && arg.GetType() != pt && !(arg is bool) && pt != typeof(bool))
					args[0] = pt == typeof(int) ? (int)Convert.ToDouble(arg) : Convert.ChangeType(arg, pt);
			}
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex) { Fail(ex.InnerException ?? ex); }
			catch (ArgumentException ex) { Fail(ex); }
			return true;
		}

		static void Fail(Exception e) => Debug.LogException(e);

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options, int direction)
		{
			if (go == null) return;
			var targets = new List<GameObject>();
			if (direction > 0) targets = Subtree(go);
			else for (Transform t = go.transform; t != null; t = direction < 0 ? t.parentT : null) targets.Add(t.gameObject);
			bool found = false;
			foreach (GameObject g in targets)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && Call(c, name, arg, hasArg)) found = true;
			}
			if (!found && options == SendMessageOptions.RequireReceiver && go.activeInHierarchy)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, root = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines) if (co.owner == owner && which(co)) co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + delay, rate = rate });

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; break; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { co.done = true; Fail(e); break; }
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				co.notBefore = Time.frameCount + 1;
				co.kind = 0;
				switch (y)
				{
					case IEnumerator nested: co.stack.Push(nested); continue;
					case Coroutine other: if (other.done) continue; co.kind = 4; co.waitOn = other; return;
					case WaitForSeconds w: co.kind = 1; co.wake = Time.time + w.seconds; return;
					case WaitForEndOfFrame _: co.kind = 2; if (!inEndOfFrame) co.notBefore = Time.frameCount; return;
					case WaitForFixedUpdate _: co.kind = 3; return;
					case null: return;
				}
				if (y.GetType().GetProperty("isDone") != null || y.GetType().GetProperty("keepWaiting") != null) { co.kind = 4; co.waitOn = y; }
				return;
			}
			foreach (Coroutine w in coroutines.ToArray())
				if (!w.done && w.kind == 4 && w.waitOn == co) Advance(w);
		}

		static bool Waiting(object o)
		{
			if (o is Coroutine c) return !c.done;
			PropertyInfo p = o.GetType().GetProperty("keepWaiting");
			if (p != null) return (bool)p.GetValue(o);
			return !(bool)o.GetType().GetProperty("isDone").GetValue(o);
		}

		static void Resume(int phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.notBefore > Time.frameCount) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				bool ready = phase == 0 ? co.kind == 0 || (co.kind == 1 && Time.time >= co.wake - 1e-5f) || (co.kind == 4 && !Waiting(co.waitOn))
					: co.kind == phase;
				if (ready) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- levels, application events, physics messages ----
		internal static void RequestLevel(string name) { LoadedLevels.Add(name); pendingLevel = name; }

		public static void SetLoadedLevel(string name)
		{
			if (!LevelNames.Contains(name)) LevelNames.Add(name);
			Application.SetLevel(name, LevelNames.IndexOf(name));
		}

		static void LoadNow()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in SceneSnapshot())
				if (!go.destroyed && go.transform.parentT == null && !go.keepOnLoad) DestroyNow(go);
			SetLoadedLevel(name);
			SendToAll("OnLevelWasLoaded", Application.loadedLevel, true);
		}

		internal static void RequestQuit() => quitPending = true;
		public static void Quit() => SendToAll("OnApplicationQuit", null, false);

		public static void SendTrigger(GameObject a, GameObject b, string phase = "Enter")
		{
			if (!a || !b) return;
			string m = "OnTrigger" + Phase(phase);
			Collider ca = ColliderOf(a), cb = ColliderOf(b);
			Send(a, m, cb, true, SendMessageOptions.DontRequireReceiver, 0);
			Send(b, m, ca, true, SendMessageOptions.DontRequireReceiver, 0);
		}

		public static void SendCollision(GameObject a, GameObject b, string phase = "Enter")
		{
			if (!a || !b) return;
			string m = "OnCollision" + Phase(phase);
			Send(a, m, MakeCollision(b), true, SendMessageOptions.DontRequireReceiver, 0);
			Send(b, m, MakeCollision(a), true, SendMessageOptions.DontRequireReceiver, 0);
		}

		static string Phase(string p) => string.IsNullOrEmpty(p) ? "Enter" : char.ToUpperInvariant(p[0]) + p.Substring(1).ToLowerInvariant();

		/// <summary>
		/// An object with no Collider gets one added, so sending a trigger or collision also
		/// changes the scene. Unity sends these messages only from physics contacts between
		/// existing colliders.
		/// </summary>
		static Collider ColliderOf(GameObject go) => go.GetComponent<Collider>() ?? (Collider)AddComponent(go, typeof(Collider));

		static Collision MakeCollision(GameObject other) => new Collision(ColliderOf(other));
	}
}
