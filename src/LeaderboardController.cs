using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

/// <summary>
/// Shows either the local top five (ks_score_1..5) or the friends' scores from Facebook, highest
/// first, in the name and score labels. remote tells which one is shown.
/// </summary>
public class LeaderboardController : MonoBehaviour {

	public bool remote;
	public UILabel[] names;
	public UILabel[] scores;

	void Start () {
		if (!remote) {
			ShowLocal();
		}
	}

	/// <summary>
	/// Switching to remote clears the labels until RemoteInfoLoaded brings the friends' scores.
	/// </summary>
	public void ToggleLeaderboard () {
		remote = !remote;
		if (remote) {
			Show(new List<string>(), new List<string>());
		} else {
			ShowLocal();
		}
	}

	/// <summary>
	/// Reads the "/{app}/scores" response: {"data":[{"score":N,"user":{"id":..,"name":..}}]}. It is
	/// ignored when the local board was chosen meanwhile.
	/// </summary>
	public IEnumerator RemoteInfoLoaded (FBResult response) {
		if (remote) {
			Dictionary<string, object> dict = Json.Deserialize(response.Text) as Dictionary<string, object>;
			List<object> data = new List<object>();
			object dataStore;
			if (dict.TryGetValue("data", out dataStore)) {
				data = (List<object>)dataStore;
			}
			List<Dictionary<string, object>> entries = new List<Dictionary<string, object>>();
			foreach (object entry in data) {
				entries.Add((Dictionary<string, object>)entry);
			}
			entries.Sort((a, b) => float.Parse(b["score"].ToString()).CompareTo(float.Parse(a["score"].ToString())));

			List<string> friendNames = new List<string>();
			List<string> friendScores = new List<string>();
			foreach (Dictionary<string, object> entry in entries) {
				Dictionary<string, object> user = (Dictionary<string, object>)entry["user"];
				friendNames.Add(user["name"].ToString());
				friendScores.Add(entry["score"].ToString());
			}
			Show(friendNames, friendScores);
		}
		yield return null;
	}

	/// <summary>
	/// Empty slots (-1) show "-", as the retry menu shows them.
	/// </summary>
	void ShowLocal () {
		string userName = PlayerPrefs.GetString("ks_username", "");
		List<string> localNames = new List<string>();
		List<string> localScores = new List<string>();
		for (int i = 1; i <= 5; i++) {
			float score = PlayerPrefs.GetFloat("ks_score_" + i, -1);
			localNames.Add((score == -1) ? "" : userName);
			localScores.Add((score == -1) ? "-" : "" + score);
		}
		Show(localNames, localScores);
	}

	void Show (List<string> rowNames, List<string> rowScores) {
		for (int i = 0; i < names.Length; i++) {
			names[i].text = (i < rowNames.Count) ? rowNames[i] : "";
			scores[i].text = (i < rowScores.Count) ? rowScores[i] : "";
		}
	}
}
