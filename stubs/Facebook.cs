// Stand-in for the Facebook SDK for Unity (namespace Facebook: FB, FBResult, HttpMethod): no
// network. Init and Login answer through the callbacks at once; a graph call answers from the
// request. Every call is recorded in FB.Requests so a test can check what was shared.
using System;
using System.Collections.Generic;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { POST = 1 }

	public class FBResult
	{
		public FBResult(string text, string error) { Text = text; Error = error; }
		public string Text { get; private set; }
		public string Error { get; private set; }
	}

	public class FBRequest
	{
		public string Query;
		public Dictionary<string, string> Data;
	}

	public static class FB
	{
		public static readonly List<FBRequest> Requests = new List<FBRequest>();
		private static readonly List<string> permissions = new List<string>();
		private static bool initialized;
		private static int postCount;

		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; }
		public static string AccessToken { get; private set; }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			initialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			if (!initialized) { if (callback != null) callback(new FBResult(string.Empty, "FB.Init was not called")); return; }
			foreach (string p in (scope ?? string.Empty).Split(','))
				if (p.Trim().Length > 0 && !permissions.Contains(p.Trim())) permissions.Add(p.Trim());
			IsLoggedIn = true;
			UserId = "local_" + Environment.UserName;
			AccessToken = Guid.NewGuid().ToString("N");
			if (callback != null) callback(new FBResult("{\"user_id\":\"" + UserId + "\",\"permissions\":\"" + string.Join(",", permissions) + "\"}", null));
		}

		/// <summary>Posting to "/me/feed" needs a login with publish_actions; the answer names the new post.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
		{
			Requests.Add(new FBRequest { Query = query, Data = formData == null ? new Dictionary<string, string>() : new Dictionary<string, string>(formData) });
			FBResult result;
			if (!IsLoggedIn)
				result = new FBResult("{\"error\":{\"message\":\"An active access token must be used\"}}", "not logged in");
			else if (method == HttpMethod.POST && query.EndsWith("/feed") && !permissions.Contains("publish_actions"))
				result = new FBResult("{\"error\":{\"message\":\"publish_actions permission missing\"}}", "permission");
			else
				result = new FBResult("{\"id\":\"" + UserId + "_" + (++postCount) + "\"}", null);
			if (callback != null) callback(result);
		}
	}
}
