/*
 * Sends business and design events through the GA.API calls, but only while IsEnabled is true.
 * Each public method first passes the location through TrackTarget, calls a private overload, and
 * then calls FlushLines. The private overload calls the form with a position or the form without
 * one, depending on whether the location is still zero. It also formats a message and passes it to
 * AddLine.
 */
using System;
using System.Collections.Generic;
using GA.SimpleJSON;
using Melrotor;
using UnityEngine;
using Object = UnityEngine.Object;


public static class GASender
{
    public const bool FORCE_SUBMIT = true;

    /// <summary>
    /// Checked first by every public method. When it is false, the event is dropped before any
    /// location lookup or GA.API call.
    /// </summary>
    public static bool IsEnabled = true;
    
    public static string gaLogFileName;
    static List<string> lines = new List<string>();

    public static void BusinessEvent(string eventName, string currency, int amount, Vector3 location)
    {
        if (!GASender.IsEnabled)
        {
            return;
        }

        // TrackTarget has to run first, so that the zero check inside _BusinessEvent sees the
        // substituted target position.
        GASender._BusinessEvent(eventName, currency, amount, TrackTarget(location));
        FlushLines();
    }

    public static void DesignEvent(string eventName, Vector3 location)
    {
        if (!GASender.IsEnabled)
        {
            return;
        }

        GASender._DesignEvent(eventName, TrackTarget(location));
        FlushLines();
    }

    public static void DesignEvent(string eventName, float eventValue, Vector3 location)
    {
        if (!GASender.IsEnabled)
        {
            return;
        }

        GASender._DesignEvent(eventName, eventValue, TrackTarget(location));
        FlushLines();
    }
    
    static void _BusinessEvent(string eventName, string currency, int amount, Vector3 location)
	{
		// A location that is still zero after TrackTarget means no position is known, so the
		// overload without a position is used.
		if (location == Vector3.zero) {
			string msg = string.Format("GA.BUSINESS: '{0}' '{1}' '{2}'", eventName, currency, amount);
			GA.API.Business.NewEvent(eventName, currency, amount);
			AddLine(msg);
        }
        else {
			string msg = string.Format("GA.BUSINESS: '{0}' '{1}' '{2}'", eventName, currency, amount, location);
			GA.API.Business.NewEvent(eventName, currency, amount, location);
			AddLine(msg);
		}
	}

	static void _DesignEvent(string eventName, Vector3 location)
	{
		if (location == Vector3.zero) {
			string msg = string.Format("GA.DESING: '{0}'", eventName);
			GA.API.Design.NewEvent(eventName);
			AddLine(msg);
        }
        else {
			string msg = string.Format("GA.DESING: '{0}' ({1})", eventName, location);
            GA.API.Design.NewEvent(eventName, location);
			AddLine(msg);
		}
	}

	static void _DesignEvent(string eventName, float eventValue, Vector3 location)
	{
		if (location == Vector3.zero) {
			string msg = string.Format("GA.DESING: '{0}' val {1}", eventName, eventValue);
			GA.API.Design.NewEvent(eventName, eventValue);
			AddLine(msg);
        }
        else {
			string msg = string.Format("GA.DESING: '{0}' val {1} ({2})", eventName, eventValue, location);
            GA.API.Design.NewEvent(eventName, eventValue, location);
			AddLine(msg);
		}
	}

    /// <summary>
    /// Only a zero location is replaced, and only when GA.SettingsGA.TrackTarget is assigned. In
    /// that case the target's current world position is returned. Any other location passes through
    /// unchanged. Unity's Vector3 == allows a tiny tolerance, so a location very close to zero also
    /// counts as zero.
    /// </summary>
    static Vector3 TrackTarget(Vector3 location)
    {
        if (location == Vector3.zero && GA.SettingsGA.TrackTarget != null)
        {
            return GA.SettingsGA.TrackTarget.position;
        }
        return location;
    }

    static void AddLine(string line)
    {
    }

    static void FlushLines()
    {
	}
}
