// Stand-in for JsonFx (outside Unity library): JsonFx.Json.JsonReader.Deserialize<T>, handed on to
// Newtonsoft.Json. Objects read as Dictionary<string, object> and arrays as object[] wherever the
// target type leaves the type open (object, or a dictionary of object values).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			JToken token;
			using (JsonTextReader reader = new JsonTextReader(new StringReader(value)) { DateParseHandling = DateParseHandling.None })
				token = JToken.ReadFrom(reader);
			object plain = Plain(token);
			if (plain is T) return (T)plain;
			return token.ToObject<T>();
		}

		static object Plain(JToken token)
		{
			if (token is JObject)
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JProperty p in ((JObject)token).Properties()) dict[p.Name] = Plain(p.Value);
				return dict;
			}
			if (token is JArray)
			{
				JArray array = (JArray)token;
				object[] items = new object[array.Count];
				for (int i = 0; i < items.Length; i++) items[i] = Plain(array[i]);
				return items;
			}
			return ((JValue)token).Value;
		}
	}
}
