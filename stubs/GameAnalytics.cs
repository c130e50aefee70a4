// Stand-in for the GameAnalytics Unity SDK (namespace GA: API with Design, Business and
// GenericInfo; SettingsGA): no network. Every event is kept in GA.API.Events as one
// text line, e.g. "design level:1Level 3 (1.0, 0.0, 2.0)" or "business Mechanical KPL 100".
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GA
{
	public static class SettingsGA
	{
		public static Transform TrackTarget;
		public static string Build = "1.0";
	}

	public static class API
	{
		public static readonly List<string> Events = new List<string>();
		public static readonly DesignEvents Design = new DesignEvents();
		public static readonly BusinessEvents Business = new BusinessEvents();
		public static readonly GenericInfoData GenericInfo = new GenericInfoData();

		internal static void Add(string kind, string text, Vector3? at)
		{
			string line = kind + " " + text;
			if (at.HasValue) line += " (" + F(at.Value.x) + ", " + F(at.Value.y) + ", " + F(at.Value.z) + ")";
			Events.Add(line);
		}

		internal static string F(float v) { return v.ToString("0.0", CultureInfo.InvariantCulture); }
	}

	public class DesignEvents
	{
		public void NewEvent(string eventName) { API.Add("design", eventName, null); }
		public void NewEvent(string eventName, Vector3 trackPosition) { API.Add("design", eventName, trackPosition); }
		public void NewEvent(string eventName, float eventValue) { API.Add("design", eventName + " " + API.F(eventValue), null); }
		public void NewEvent(string eventName, float eventValue, Vector3 trackPosition) { API.Add("design", eventName + " " + API.F(eventValue), trackPosition); }
	}

	public class BusinessEvents
	{
		public void NewEvent(string eventName, string currency, int amount) { API.Add("business", eventName + " " + currency + " " + amount, null); }
		public void NewEvent(string eventName, string currency, int amount, Vector3 trackPosition) { API.Add("business", eventName + " " + currency + " " + amount, trackPosition); }
	}

	public class GenericInfoData
	{
		private string userId;
		/// <summary>One id per install, kept in PlayerPrefs like the SDK's own user id.</summary>
		public string UserID
		{
			get
			{
				if (userId == null)
				{
					userId = PlayerPrefs.GetString("GA_uid", string.Empty);
					if (userId.Length == 0) { userId = Guid.NewGuid().ToString("N"); PlayerPrefs.SetString("GA_uid", userId); }
				}
				return userId;
			}
		}
	}
}
