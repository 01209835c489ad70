/*
 * Switches between portrait and landscape on click and saves the choice under ks_orientation. The
 * gas countdown is paused for the switch and resumed 1.5 seconds later through SetFocusState,
 * which reloads the gas state. The setup and tab objects are deactivated and reactivated, and the
 * tab arrow is reset to closed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OrientationChanger : MonoBehaviour {
	
	public GameObject gameSetup;
	public GameObject tab;
	public GasTimer gasTimer;
	public TabBehaviour arrow;

	void Start () {
	}

	void OnClick(){
		StartCoroutine ("PreventTimerToStop");
	}
	
	IEnumerator PreventTimerToStop(){
		gasTimer.SetFocusState (false);
		string strOrientation = PlayerPrefs.GetString ("ks_orientation", "Portrait");
		// A stored value other than these two matches no case, so only the pause and resume
		// happen.
		switch (strOrientation) {
			case "Portrait":
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				PlayerPrefs.SetString ("ks_orientation", "Landscape");
				gameSetup.SetActive(false);
				gameSetup.SetActive(true);
				tab.SetActive(false);
				tab.SetActive(true);
				arrow.Restore();
				Debug.Log("Landscape");
				break;
			case "Landscape":
				Screen.orientation = ScreenOrientation.Portrait;
				PlayerPrefs.SetString ("ks_orientation", "Portrait");
				gameSetup.SetActive(false);
				gameSetup.SetActive(true);
				tab.SetActive(false);
				tab.SetActive(true);
				arrow.Restore();
				Debug.Log("Portrait");
				break;
		}
		yield return new WaitForSeconds (1.5f);
		gasTimer.SetFocusState (true);
	}
}
