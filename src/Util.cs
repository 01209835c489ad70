using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;

/// <summary>
/// Logging and Facebook picture helpers for the FB callers.
/// </summary>
public static class Util {

	public static void Log (string message) {
		Debug.Log(message);
	}

	public static void LogError (string message) {
		Debug.LogError(message);
	}

	/// <summary>
	/// The Graph API query for a user's picture; redirect=false makes it answer with JSON
	/// {"data":{"url":..}} instead of the image.
	/// </summary>
	public static string GetPictureURL (string facebookID, int width, int height) {
		return "/" + facebookID + "/picture?width=" + width + "&height=" + height + "&redirect=false";
	}

	/// <summary>
	/// Reads data.url from the picture query's JSON answer.
	/// </summary>
	public static string DeserializePictureURLString (string response) {
		Dictionary<string, object> responseObject = Json.Deserialize(response) as Dictionary<string, object>;
		Dictionary<string, object> data = responseObject["data"] as Dictionary<string, object>;
		return data["url"] as string;
	}
}
