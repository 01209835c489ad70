/*
 * After delay seconds, opens the version pop-up unless this is the first use or the preference
 * named by lastVersion already holds a value. VersionPopUpCompleted stores "completed" under that
 * key, so the pop-up does not open again.
 */
using UnityEngine;
using System.Collections;

public class VersionPopUp : MonoBehaviour
{
	public string lastVersion;

	public PopUpCaller caller;

	public FirstUse firstUse;
	
	int _false;

	public float delay = 0.5f;
	
	int _true = 1;

	// Use this for initialization
	void Start ()
	{

		StartCoroutine ("OpenPopUpExplainingVersionUpdates");
	}

	IEnumerator OpenPopUpExplainingVersionUpdates() {
		yield return new WaitForSeconds(delay);
		bool fUse = firstUse.IsFirstUse();
		string strVersion = PlayerPrefs.GetString(lastVersion, string.Empty);
		// Any non-empty stored value counts as already explained.
		bool explained = (strVersion != string.Empty) ? true : false;
		if (!explained && !fUse) {
						caller.messageKeyString = lastVersion;
						caller.Initialize ();
				}
	}

	public void VersionPopUpCompleted() {
		PlayerPrefs.SetString(lastVersion, "completed");
	}
}
