// Stand-in for Facebook's Unity SDK, not Facebook's code: one local player signs in and out, and
// what would be sent to Facebook is reported as a line, then answered as the callers expect.
using System.Collections.Generic;
using System.Linq;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isUnityShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	/// <summary>The one local player's profile.</summary>
	static readonly Dictionary<string, object> m_player = new Dictionary<string, object>
	{
		["id"] = "1000001", ["first_name"] = "Player", ["name"] = "Player One",
		["friends"] = new Dictionary<string, object> { ["data"] = new List<object>() },
	};

	public static bool IsLoggedIn { get; private set; }
	public static string UserId => IsLoggedIn ? (string)m_player["id"] : "";

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		Host.Report("facebook init");
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		Host.Report("facebook login " + scope);
		callback(new FBResult(Json.Serialize(new Dictionary<string, object> { ["user_id"] = UserId })));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Host.Report("facebook logout");
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, FacebookDelegate callback) =>
		Send("feed " + link + " | " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + picture, "{\"id\":\"post\"}", callback);

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds,
		int? maxRecipients, string data, string title, FacebookDelegate callback) =>
		Send("request " + title + ": " + message + ", filters " + string.Join(" ", filters) + ", at most " + (maxRecipients?.ToString() ?? "any"),
			"{\"request\":\"request\",\"to\":[]}", callback);

	/// <summary>A GET of /me answers the local player's fields that were asked for; a POST of a
	/// photo reports the image's size and the message from the form.</summary>
	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData = null)
	{
		string answer = "{}";
		if (method == Facebook.HttpMethod.GET && query.StartsWith("/me?fields="))
			answer = Json.Serialize(m_player.Where(p => Fields(query.Substring(11)).Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value));
		string form = formData == null ? "" : ": " + string.Join(", ", formData.files.Select(f => f.Key + " " + f.Value.Length + " bytes")
			.Concat(formData.fields.Select(f => f.Key + " " + f.Value)));
		Send(method + " " + query + form, answer, callback);
	}

	/// <summary>The top-level names of a field list such as "id,friends.limit(9).fields(id,name)".</summary>
	static IEnumerable<string> Fields(string list)
	{
		int depth = 0, start = 0;
		for (int i = 0; i <= list.Length; i++)
		{
			if (i == list.Length || (list[i] == ',' && depth == 0))
			{
				yield return list.Substring(start, i - start).Split('.', '(')[0];
				start = i + 1;
			}
			else if (list[i] == '(')
				depth++;
			else if (list[i] == ')')
				depth--;
		}
	}

	/// <summary>Needs a login: signed out, the callback gets an error and nothing is sent.</summary>
	static void Send(string what, string answer, FacebookDelegate callback)
	{
		if (!IsLoggedIn)
		{
			callback?.Invoke(new FBResult(null, "not logged in"));
			return;
		}
		Host.Report("facebook " + what);
		callback?.Invoke(new FBResult(answer));
	}
}

public static class FBUtil
{
	public static List<object> DeserializeScores(string text) => (List<object>)((Dictionary<string, object>)Json.Deserialize(text))["data"];

	/// <summary>The profile's plain fields, by name.</summary>
	public static Dictionary<string, string> DeserializeJSONProfile(string text) =>
		((Dictionary<string, object>)Json.Deserialize(text)).Where(p => p.Value is string).ToDictionary(p => p.Key, p => (string)p.Value);

	public static string GetPictureURL(string facebookID, int? width = null, int? height = null) =>
		"/" + facebookID + "/picture?width=" + width + "&height=" + height;
}
