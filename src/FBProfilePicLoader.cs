/*
 * When PlayerPrefs records a login, starts the menu's local picture load, finding the menu by the
 * FB_menu tag if none is assigned. pictureLoaded is set as soon as the load starts, not when it
 * finishes.
 */
using UnityEngine;

public class FBProfilePicLoader : MonoBehaviour {

	public FBCallerMenu fb;
	public bool pictureLoaded;

	// Use this for initialization
	void Start () {
		pictureLoaded = false;
		if (PlayerPrefs.GetInt ("ks_facebook_login",0) == 1) {
			if (fb == null){
				GameObject fbMenu = GameObject.FindGameObjectWithTag("FB_menu");
				StartCoroutine( fbMenu.GetComponent<FBCallerMenu>().LoadLocalPicture());
				pictureLoaded = true;
			} else{
				StartCoroutine(fb.LoadLocalPicture());
				pictureLoaded = true;
			}
		}
	}
}
