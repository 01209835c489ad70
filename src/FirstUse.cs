/*
 * Runs the first-launch flow for the name label it sits on. On first use without a login it opens
 * a popup and deactivates the enablers. FBLogin reactivates them, sends LoginFB and clears the
 * first-use flag. CloseFBWindow instead turns the same PopUpCaller into a name prompt whose accept
 * runs localName. SaveUserName then stores a non-empty name, records no login, clears the
 * first-use flag and shows the name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstUse : MonoBehaviour {

	public GameObject facebookObject;
	public GameObject inputField;
	public GameObject[] enablers;
	public List<EventDelegate> localName;
	
	private int _false = 0;
	private int _true = 1;
	
	private int firstUse;
	private string userName = "";
	
	void Start () {
		// First use defaults to true, so a missing key counts as a first launch.
		firstUse = PlayerPrefs.GetInt ("ks_firstuse_menu", _true);
		int login = PlayerPrefs.GetInt ("ks_facebook_login", _false);
		userName = PlayerPrefs.GetString ("ks_username", "");
		this.gameObject.GetComponent <UILabel>().text = userName;
		if (firstUse == _true && login == _false){
			this.gameObject.GetComponent<PopUpCaller>().Initialize();
			disable();
		}
	}

	void Update () {
	
	}
	
	public bool IsFirstUse(){
		return (firstUse == _true)?true:false;
	}
	
	public void FBLogin(){
		enable ();
		facebookObject.SendMessage ("LoginFB");
		this.gameObject.GetComponent<PopUpCaller> ().Terminate();
		PlayerPrefs.SetInt ("ks_firstuse_menu", _false);
	}
	
	public void CloseFBWindow(){
		this.gameObject.GetComponent<PopUpCaller> ().Terminate();
		
		// The popup is reconfigured in place and given an empty cancel list before it reopens.
		this.gameObject.GetComponent<PopUpCaller> ().messageType = PopUpManager.PopUpType.AskUserName;
		this.gameObject.GetComponent<PopUpCaller> ().titleKeyString = "local_name";
		this.gameObject.GetComponent<PopUpCaller> ().acceptEvents = localName;
		this.gameObject.GetComponent<PopUpCaller> ().cancelEvents = new List<EventDelegate>();
		// Reopens through OpenPopUp after 0.6 seconds rather than right after Terminate.
		StartCoroutine("OpenPopUp");
		
	}
	
	public void SaveUserName(){
		string name = inputField.GetComponent<UILabel>().text;
		
		// On empty input the prompt stays open and only its title switches to the valid_name key.
		if (name == null || name == string.Empty) {
			this.gameObject.GetComponent<PopUpCaller> ().UpdateTitle("valid_name");
		} else {
			userName = name;
			enable ();
			this.gameObject.GetComponent<PopUpCaller> ().Terminate();
			PlayerPrefs.SetString ("ks_username", userName);
			PlayerPrefs.SetInt ("ks_facebook_login", _false);
			PlayerPrefs.SetInt ("ks_firstuse_menu", _false);
			this.gameObject.GetComponent <UILabel>().text = userName;
		}
	}

	IEnumerator OpenPopUp(){
		yield return new WaitForSeconds(0.6f);
		this.gameObject.GetComponent<PopUpCaller> ().Initialize();
	}
	
	public void disable(){
		foreach (GameObject go in enablers) {
			go.SetActive(false);
		}
	}
	
	public void enable(){
		foreach (GameObject go in enablers) {
			go.SetActive(true);
		}
	}
}
