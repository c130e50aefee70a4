// Stand-in for the UnityScript runtime library (UnityScript.Lang): the dynamic Array and the Extensions helpers
// that decompiled UnityScript code calls.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array() { }
		public Array(params object[] items) { foreach (object o in items) InnerList.Add(o); }
		public Array(System.Array items) { foreach (object o in items) InnerList.Add(o); }
		public int length => Count;
		public object this[int index] { get => InnerList[index]; set => InnerList[index] = value; }
		public int Push(object value) { InnerList.Add(value); return Count; }
		public int Add(object value) => InnerList.Add(value);
		public object Pop() { object o = InnerList[Count - 1]; InnerList.RemoveAt(Count - 1); return o; }
		public object Shift() { object o = InnerList[0]; InnerList.RemoveAt(0); return o; }
		public System.Array ToBuiltin(System.Type type) => new ArrayList(InnerList).ToArray(type);
		public static implicit operator Array(System.Array a) => a == null ? null : new Array(a);
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
		public static int get_length(string s) => s.Length;
	}
}
