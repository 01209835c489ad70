/*
 * On click, saves the chosen language, toggles every hider tween, waits for the first hider's
 * duration, hides parent and sends "PlayVideo" to screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LangPicker : MonoBehaviour 
{
		public GameObject parent;

		public enum Langs
		{
				English,
				Spanish
		}
		public GameObject screen;
		public Langs language;
		public TweenAlpha[] hiders;

		
		
		void OnClick()
		{
				StartCoroutine ("Hide");
		}

		IEnumerator Hide()
		{
				PlayerPrefs.SetString("ks_language",language.ToString());
				int i = 0;
				foreach(TweenAlpha hider in hiders) {
						// The third hider (index 2) has its delay cleared so that it starts at
						// once.
						if(i == 2) {
								hider.delay = 0;
						}
						hider.Toggle();
						++i;
				}
				// hiders needs at least one element here.
				yield return new WaitForSeconds(hiders[0].duration);
				parent.SetActive(false);
				screen.SendMessage("PlayVideo");
		}
}
