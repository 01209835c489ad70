/*
 * Hides the login button when PlayerPrefs records a login (1). Otherwise a click asks the menu
 * caller to log in.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour {
	
	private int _false = 0;
	private int _true = 1;
	
	public FBCallerMenu caller;
	
	void Start () {
		int loggedType = PlayerPrefs.GetInt ("ks_facebook_login", _false);
		
		if (loggedType == _true){
			this.gameObject.SetActive(false);
		}
	}

	void OnClick(){
		caller.LoginFB (FBCaller.CallType.Login);
	}
}
