// Stand-in for the UnityScript runtime library (UnityScript.Lang): the dynamic Array and the Extensions helpers
// that decompiled UnityScript code calls.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array() { }
		public Array(params object[] items) { foreach (object o in items) InnerList.Add(o); }
		public int length => Count;
		public object this[int index] { get => InnerList[index]; set => InnerList[index] = value; }
		public int Push(object value) { InnerList.Add(value); return Count; }
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
	}
}
