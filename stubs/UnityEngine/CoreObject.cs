// Stand-in for the Unity engine (UnityEngine): Object (names, ids, Unity-style null for destroyed objects,
// Instantiate as a copy, Destroy at the end of the frame), GameObject (hierarchy, tags, active state,
// lookups, components, messages) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only the one-type form exists in this stub; Unity's RequireComponent also has
		/// constructors for two and three types, which fill m_Type1 and m_Type2.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		static int lastId;
		int id = ++lastId;
		string objName;
		internal bool destroyed;

		public virtual string name { get => objName ?? ""; set => objName = value; }
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override int GetHashCode() => id;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => (object)a == (object)b || (Dead(a) && Dead(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Engine.Clone(go, null, null, null);
			if (original is Component c) return Engine.Clone(c.gameObject, null, null, c);
			if ((object)original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			Object copy = (Object)original.MemberwiseClone();
			copy.id = ++lastId;
			copy.name = original.name + "(Clone)";
			return copy;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is GameObject go) return Engine.Clone(go, position, rotation, null);
			if (original is Component c) return Engine.Clone(c.gameObject, position, rotation, c);
			return Instantiate(original);
		}
		public static void Destroy(Object obj) => Engine.QueueDestroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Engine.QueueDestroy(obj, t);
		public static void DestroyObject(Object obj) => Engine.QueueDestroy(obj, 0f);
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject go) go.keepOnLoad = true;
			else if (target is Component c && c.gameObject != null) c.gameObject.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.SceneSnapshot())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			return (Object[])Engine.TypedArray(type, found);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, keepOnLoad, isAsset;
		string tagName = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.Register(this);
			var t = new Transform();
			t.gameObject = this;
			this.components.Add(t);
			foreach (Type type in components) AddComponent(type);
		}

		public Transform transform => components.Count > 0 ? components[0] as Transform : null;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag, and null gives "Untagged". Unity rejects a tag that is
		/// not defined in the Tag Manager, and its CompareTag logs an error for such a tag rather
		/// than just returning false.
		/// </summary>
		public string tag { get => tagName; set => tagName = value ?? "Untagged"; }
		public bool CompareTag(string tag) => tagName == tag;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !selfActive) return false;
				Transform p = transform?.parentT;
				return p == null ? !isAsset : p.gameObject.activeInHierarchy;
			}
		}
		public void SetActive(bool value) => Engine.ChangeActive(this, () => selfActive = value);

		// Unity 4 shortcuts
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public Component GetComponent(Type type)
		{
			if (destroyed) return null;
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type)
		{
			if (destroyed) return null;
			foreach (Component c in components)
				if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T>() => (T[])Engine.TypedArray(typeof(T), Collect(typeof(T), false, false));
		public Component GetComponentInChildren(Type type)
		{
			List<Object> l = Collect(type, true, false);
			return l.Count > 0 ? (Component)l[0] : null;
		}
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) =>
			(Component[])Engine.TypedArray(type, Collect(type, true, includeInactive));
		public T[] GetComponentsInChildren<T>(bool includeInactive) =>
			(T[])Engine.TypedArray(typeof(T), Collect(typeof(T), true, includeInactive));
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parentT)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(type) is Component c) return c;
			return null;
		}
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

		internal List<Object> Collect(Type type, bool children, bool includeInactive)
		{
			var list = new List<Object>();
			if (destroyed) return list;
			if (!children || includeInactive || activeInHierarchy)
				foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			if (children)
				foreach (Transform child in transform.children) list.AddRange(child.gameObject.Collect(type, true, includeInactive));
			return list;
		}

		public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) => AddComponent(Engine.FindType(className));

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, 0);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, 0);
		public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, false, options, 0);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, value, true, options, 0);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, false, options, 1);
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => Engine.Send(this, methodName, parameter, true, options, 1);
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, false, options, -1);

		/// <summary>Finds an active object by name, or by a path like "Root/Child" ("/Root" = a root object).</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.SceneSnapshot())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; ok && i >= 0; i--)
				{
					t = t.parentT;
					ok = t != null && t.gameObject.name == parts[i];
				}
				if (ok && (!name.StartsWith("/") || t.parentT == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// A tag that no object carries gives an empty array in this stub; Unity throws a
		/// UnityException when the tag is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in Engine.SceneSnapshot()) if (go.activeInHierarchy && go.tagName == tag) list.Add(go);
			return list.ToArray();
		}
	}
}
