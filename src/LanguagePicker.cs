/*
 * On Start, stores "Spanish" when that is the system language and "English" in every other case.
 * Hide then waits initialDelay and toggles all hider tweens. It waits for the first tween's
 * duration, deactivates this object and sends messageToScreen to screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LanguagePicker : MonoBehaviour
{
		public GameObject screen;
		public string messageToScreen = "PlayVideo";

		public float initialDelay;
		public TweenAlpha[] hiders;

		string lang = string.Empty;
	
		void Start ()
		{
				// Adding an empty string turns the SystemLanguage enum into its name, for example
				// "Spanish".
				lang = Application.systemLanguage + string.Empty;
				//Default : English
				switch (lang) {
				case "English":
						PlayerPrefs.SetString ("ks_language", "English");
						break;
				case "Spanish":
						PlayerPrefs.SetString ("ks_language", "Spanish");
						break;
				default :
						PlayerPrefs.SetString ("ks_language", "English");
						break;
				}

				StartCoroutine ("Hide");
		}

	
		IEnumerator Hide ()
		{
				yield return new WaitForSeconds (initialDelay);
				int i = 0;
				foreach (TweenAlpha hider in hiders) {
						if (i == 2) {
								// Only the third hider loses its delay.
								hider.delay = 0;
						}
						hider.Toggle ();
						++i;
				}
				// hiders needs at least one element.
				yield return new WaitForSeconds (hiders [0].duration);
				gameObject.SetActive (false);
				screen.SendMessage (messageToScreen);
		}

}
