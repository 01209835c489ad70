/*
 * Shows the stored ks_xp value, or 0 if missing, on the label once at start.
 */
using UnityEngine;

public class XPController : MonoBehaviour {

	public UILabel label;

	void Start () {
		int lastsave = PlayerPrefs.GetInt ("ks_xp", 0);
		label.text = lastsave + "";
	}
}
