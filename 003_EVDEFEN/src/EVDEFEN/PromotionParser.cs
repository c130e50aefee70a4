/*
 * Pulls the short_description, product_id and search_query fields from a JSON string into a
 * dictionary, keeping only keys whose value is non-empty. Any exception is logged and the entries
 * gathered before it are returned, so a failure yields a partial or empty dictionary rather than
 * an error.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

namespace EVDEFEN{
	public abstract class PromotionParser
	{
		/// <summary>
		/// Members are static and the class is abstract, so callers use Parse without creating an
		/// instance.
		/// </summary>
		protected PromotionParser(){}

		public static Dictionary<string,string> Parse(string jsonString)
		{
			if (A.Log) Debug.Log("Parse: jsonString=" + jsonString);

			Dictionary<string,string> ret = new Dictionary<string,string>();

			try
			{


				JSONNode json = JSON.Parse(jsonString);

				if (A.Log) Debug.Log("Parse: json=" + json.ToString());

				string[] wanted = new string[]{

					"short_description",
					"product_id",
					"search_query"
				};

				for(int n=0; n<wanted.Length; n++)
				{
					JSONNode node = json[wanted[n]];

					if (node != null)
					{
						string value = node.Value;

						if (!string.IsNullOrEmpty(value))
						{
							if (A.Log) Debug.Log("Parse: node=" + wanted[n] + " value=" + value);
							// Add cannot meet a duplicate key, because every name in wanted is
							// distinct and each is visited once.
							ret.Add(wanted[n], value);
						}
						else
						{
							if (A.Log) Debug.Log("Parse: node has null/empty value:" + wanted[n]);
						}
					}
					else
					{
						if (A.Log) Debug.Log("Parse: node not found:" + wanted[n]);
					}
				}
			}
			catch(System.Exception e)
			{
				if (A.Log) Debug.Log("Parse: error " + e.GetType() + ": " + e.Message);
			}

			return ret;
		}
	}
}
