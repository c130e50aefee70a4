// Stand-in for the Unity serializer library (outside Unity library): Serialization.UnitySerializer's
// JSON calls with the SerializeAll and DoNotSerialize attributes, and Radical.GetFullName. The JSON is
// written by Newtonsoft.Json on one line, with type names where the runtime type differs from the
// declared one (and always at the root), so an untyped JSONDeserialize gets its object back.
// Written: public fields, also non-public ones of a [SerializeAll] class, and public read-write
// properties; [DoNotSerialize], [NonSerialized] and static members are skipped.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace Serialization
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public class SerializeAll : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class DoNotSerialize : Attribute
	{
	}

	public static class UnitySerializer
	{
		class Resolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				List<MemberInfo> members = new List<MemberInfo>();
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					bool all = t.IsDefined(typeof(SerializeAll), true);
					foreach (FieldInfo f in t.GetFields(flags))
						if ((f.IsPublic || all) && !f.IsNotSerialized && !f.IsDefined(typeof(DoNotSerialize), true)
							&& !f.IsDefined(typeof(CompilerGeneratedAttribute), false))
							members.Add(f);
					foreach (PropertyInfo p in t.GetProperties(flags))
						if (p.CanRead && p.CanWrite && p.GetGetMethod() != null && p.GetSetMethod() != null
							&& p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(DoNotSerialize), true))
							members.Add(p);
				}
				return members;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, memberSerialization);
				property.Readable = true;
				property.Writable = true;
				return property;
			}

			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				JsonObjectContract contract = base.CreateObjectContract(objectType);
				// A class without a parameterless constructor is made without running one.
				if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
					contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
				return contract;
			}
		}

		/// <summary>Type names in a file may only name the game's types and plain .NET data types.</summary>
		class Binder : DefaultSerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = base.BindToType(assemblyName, typeName);
				if (!Allowed(type)) throw new JsonSerializationException("Type not allowed in saved data: " + typeName);
				return type;
			}

			static bool Allowed(Type type)
			{
				if (type.IsArray) return Allowed(type.GetElementType());
				if (type.IsGenericType)
				{
					foreach (Type arg in type.GetGenericArguments()) if (!Allowed(arg)) return false;
					type = type.GetGenericTypeDefinition();
				}
				return type.Assembly == typeof(UnitySerializer).Assembly || type.IsPrimitive || type == typeof(string)
					|| type.Namespace == "System.Collections.Generic";
			}
		}

		static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ContractResolver = new Resolver(),
			SerializationBinder = new Binder(),
			TypeNameHandling = TypeNameHandling.Auto,
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			Formatting = Formatting.None
		};

		public static string JSONSerialize(object item)
		{
			return JsonConvert.SerializeObject(item, typeof(object), Settings);
		}

		/// <summary>The type comes from the type name written at the root.</summary>
		public static object JSONDeserialize(string json)
		{
			return JsonConvert.DeserializeObject<object>(json, Settings);
		}

		public static T JSONDeserialize<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, Settings);
		}
	}
}

public static class Radical
{
	/// <summary>The object's path from its root, e.g. "Root/Panel/Button".</summary>
	public static string GetFullName(GameObject go)
	{
		if (go == null) return "null";
		string name = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent) name = t.name + "/" + name;
		return name;
	}
}
