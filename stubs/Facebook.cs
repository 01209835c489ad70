// Stand-in for the Facebook Unity SDK (sign-in and Graph API service, not rebuilt): FB logs in a local
// user, keeps its session and the posted scores in its own file beside the preferences file (as the SDK
// keeps its token and the server the scores) and answers the game's Graph queries in the JSON shapes its
// code parses; feeds and app requests are recorded and answered at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Facebook;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);

	public enum HttpMethod { GET, POST, DELETE }
}

public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	// Settings of the local stand-in user (tests and hosts may change them).
	public static string LocalUserId = "local-user";
	public static string LocalUserName = Environment.GetEnvironmentVariable("FB_LOCAL_USER_NAME") ?? "Player";
	public static List<string> FriendIds = new List<string> { "friend-1", "friend-2", "friend-3" };
	public static string AppId = "local-app";

	// What the game posted (the feeds' descriptions) and asked for (the app requests' messages), newest last.
	public static readonly List<string> Feeds = new List<string>();
	public static readonly List<string> AppRequests = new List<string>();

	private class StoredScore
	{
		public string UserName { get; set; }
		public double Score { get; set; }
	}

	// What is kept between starts: the session and the posted scores by user id.
	private class Kept
	{
		public bool LoggedIn { get; set; }
		public Dictionary<string, StoredScore> Scores { get; set; } = new Dictionary<string, StoredScore>();
	}

	private static Kept kept = new Kept();

	/// <summary>The stand-in's file beside the preferences file (playerprefs.json: playerprefs.facebook.json).</summary>
	private static string KeptPath { get { return Path.ChangeExtension(UnityEngine.Host.PrefsPath, ".facebook.json"); } }

	private static void Keep()
	{
		File.WriteAllText(KeptPath, JsonSerializer.Serialize(kept));
	}

	public static bool IsLoggedIn { get { return kept.LoggedIn; } }
	public static string UserId { get { return IsLoggedIn ? LocalUserId : string.Empty; } }
	public static string AccessToken { get { return IsLoggedIn ? "local-access-token" : string.Empty; } }

	/// <summary>Test hook, as a new start: logged out with no scores until FB.Init reads the kept file; feeds
	/// and app requests forgotten.</summary>
	public static void Reset()
	{
		kept = new Kept();
		Feeds.Clear();
		AppRequests.Clear();
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		UnityEngine.Debug.Log("FB.Init");
		kept = File.Exists(KeptPath) ? JsonSerializer.Deserialize<Kept>(File.ReadAllText(KeptPath)) : new Kept();
		if (onInitComplete != null)
			onInitComplete();
	}

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		kept.LoggedIn = true;
		Keep();
		UnityEngine.Debug.Log("FB.Login as " + LocalUserId + " (" + LocalUserName + "), scope " + scope);
		Answer(callback, Json(new Dictionary<string, object> {
			{ "is_logged_in", true }, { "user_id", UserId }, { "access_token", AccessToken } }));
	}

	public static void Logout()
	{
		kept.LoggedIn = false;
		Keep();
	}

	/// <summary>Answers "/me?fields=...", GET "/{user}/scores", POST "/{user}/scores" (score in the
	/// form) and GET "/{app}/scores"; any other query gets an error.</summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		UnityEngine.Debug.Log("FB.API " + method + " " + query);
		List<string> parts = query.Split('?')[0].Trim('/').Split('/').ToList();
		if (parts[0].StartsWith("v") && parts[0].Length > 1 && char.IsDigit(parts[0][1]))
			parts.RemoveAt(0);	// version prefix, as in the game's "/v2.0/me?fields=..."
		string node = parts.Count > 0 ? parts[0] : string.Empty;
		string edge = parts.Count > 1 ? parts[1] : string.Empty;
		if (node == "me")
			node = LocalUserId;

		if (edge == string.Empty && node == LocalUserId && method == HttpMethod.GET)
		{
			var friends = FriendIds.Select(id => (object)new Dictionary<string, object> { { "id", id }, { "first_name", id } }).ToList();
			Answer(callback, Json(new Dictionary<string, object> {
				{ "id", LocalUserId }, { "name", LocalUserName },
				{ "friends", new Dictionary<string, object> { { "data", friends } } } }));
		}
		else if (edge == "scores" && method == HttpMethod.POST)
		{
			string text = null;
			if (formData != null) formData.TryGetValue("score", out text);
			double score;
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out score))
			{
				Answer(callback, null, "Missing or bad score: " + text);
				return;
			}
			kept.Scores[node] = new StoredScore { UserName = node == LocalUserId ? LocalUserName : node, Score = score };
			Keep();
			Answer(callback, Json(new Dictionary<string, object> { { "success", true } }));
		}
		else if (edge == "scores" && method == HttpMethod.GET)
		{
			var entries = kept.Scores.Where(s => node == AppId || s.Key == node)
				.OrderByDescending(s => s.Value.Score)
				.Select(s => (object)new Dictionary<string, object> {
					{ "score", s.Value.Score },
					{ "user", new Dictionary<string, object> { { "id", s.Key }, { "name", s.Value.UserName } } } })
				.ToList();
			Answer(callback, Json(new Dictionary<string, object> { { "data", entries } }));
		}
		else
			Answer(callback, null, "Unsupported query in the Facebook stand-in: " + method + " " + query);
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
		string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
		FacebookDelegate callback = null)
	{
		Feeds.Add(linkDescription);
		UnityEngine.Debug.Log("FB.Feed: " + linkDescription);
		Answer(callback, Json(new Dictionary<string, object> { { "id", LocalUserId + "_" + Feeds.Count } }));
	}

	/// <summary>Answers {"request":"...","to":[...]} with the given recipients, or FriendIds.</summary>
	public static void AppRequest(string message, string[] to = null, List<object> filters = null,
		string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
		FacebookDelegate callback = null)
	{
		AppRequests.Add(message);
		UnityEngine.Debug.Log("FB.AppRequest: " + message);
		Answer(callback, Json(new Dictionary<string, object> {
			{ "request", "request-" + AppRequests.Count }, { "to", (to ?? FriendIds.ToArray()).ToList() } }));
	}

	private static void Answer(FacebookDelegate callback, string text, string error = null)
	{
		if (error != null)
			UnityEngine.Debug.Log("FB error: " + error);
		if (callback != null)
			callback(new FBResult(text, error));
	}

	private static string Json(object value)
	{
		return JsonSerializer.Serialize(value);
	}
}
