// Stand-in for the Boo runtime library (Boo.Lang, Boo.Lang.Runtime): ICallable and the RuntimeServices
// operators that decompiled UnityScript code calls, with loose (dynamic) semantics over object.
using System;

namespace Boo.Lang
{
	public interface ICallable { object Call(object[] args); }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o) => o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
			|| o is long || o is ulong || o is float || o is double || o is decimal || o is char;

		/// <summary>Equality as the dynamic languages see it: numbers by value, engine objects by their own ==.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs is UnityEngine.Object ro && ro == null;
			if (rhs == null) return lhs is UnityEngine.Object lo && lo == null;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
			return lhs.Equals(rhs);
		}
		public static bool op_Equality(object lhs, object rhs) => EqualityOperator(lhs, rhs);

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
