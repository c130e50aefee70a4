/*
 * Reads a JSON object whose "keycode" and "message" arrays are paired by index into a
 * code-to-message dictionary, trimming the quotes that ToString adds. A code with no message at
 * its index gets a localized default text. Any exception, including the one Dictionary.Add throws
 * on a duplicate code, is logged, and the entries added before it are returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

namespace EVDEFEN
{
	/**
     * Json file Parser
     */
    public abstract class KeycodesParser
    {
        public static Dictionary<string, string> Parse(string jsonString)
        {
            if (A.Log)
                Debug.Log("Parse: jsonString=" + jsonString);
            var result = new Dictionary<string, string>();
            try
            {
                JSONNode json = JSON.Parse(jsonString);
    			if (A.Log)
                	Debug.Log("Parse: json="+json.ToString());

                JSONArray keycodes = json["keycode"].AsArray;
                JSONArray messages = json["message"].AsArray;
    			if (A.Log)
                	Debug.Log("Parse: keycode.Length=" + keycodes.Count);
                for (int i = 0; i < keycodes.Count; i++)
                {
                    string key = keycodes[i].ToString().TrimStart('\"').TrimEnd('\"');
                    string value = i >= messages.Count ? Localizer.Get("redeem.code.l2.active") : messages[i].ToString().TrimStart('\"').TrimEnd('\"');
                    if (A.Log)
                        Debug.Log(string.Format("Parse: keycode[{0}]='{1}' : '{2}'", i, key, value));
                    result.Add(key, value);
                }
            }
            catch (Exception exc)
            {
                if (A.Log)
                    Debug.Log("Parse: error " + exc.GetType() + ": " + exc.Message);
            }
            return result;
        }
    }
}
