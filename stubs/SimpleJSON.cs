// Stand-in for SimpleJSON (outside Unity library), and its copy under GA.SimpleJSON: JSON.Parse and
// JSONNode/JSONArray over a token parsed by Newtonsoft.Json.
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		/// <summary>Throws on text that is not JSON.</summary>
		public static JSONNode Parse(string aJSON)
		{
			using (JsonTextReader reader = new JsonTextReader(new StringReader(aJSON)) { DateParseHandling = DateParseHandling.None })
				return JSONNode.Wrap(JToken.ReadFrom(reader));
		}
	}

	public class JSONNode
	{
		protected readonly JToken token;

		protected JSONNode(JToken token) { this.token = token; }

		internal static JSONNode Wrap(JToken token)
		{
			if (token == null) return null;
			return token is JArray ? new JSONArray(token) : new JSONNode(token);
		}

		/// <summary>A missing key (or a node that is no object) gives null.</summary>
		public JSONNode this[string aKey]
		{
			get { JObject obj = token as JObject; return obj == null ? null : Wrap(obj[aKey]); }
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				JContainer c = token as JContainer;
				if (c == null || aIndex < 0 || aIndex >= c.Count) return null;
				return token is JObject ? Wrap(((JObject)token).Properties().ElementAt(aIndex).Value) : Wrap(token[aIndex]);
			}
		}

		/// <summary>A plain value as text (a string without quotes); empty for objects, arrays and null.</summary>
		public string Value
		{
			get
			{
				JValue v = token as JValue;
				if (v == null || v.Value == null) return string.Empty;
				return v.Value is string ? (string)v.Value : System.Convert.ToString(v.Value, CultureInfo.InvariantCulture);
			}
		}

		public JSONArray AsArray { get { return this as JSONArray; } }

		public int Count { get { JContainer c = token as JContainer; return c == null ? 0 : c.Count; } }

		/// <summary>The node as JSON text on one line; a string node comes quoted.</summary>
		public override string ToString() { return token.ToString(Formatting.None); }
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(JToken token) : base(token) { }
	}
}

namespace GA.SimpleJSON
{
	public static class JSON
	{
		public static global::SimpleJSON.JSONNode Parse(string aJSON) { return global::SimpleJSON.JSON.Parse(aJSON); }
	}
}
