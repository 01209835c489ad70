/*
 * Sends invite text through an Android share intent or through the menu's friend invite. Awake
 * caches the LabelManager so the localized invite_friends label can be fetched on each call. Start
 * looks up the current activity and a Java class by name. The Android coroutine passes the
 * activity and the label to that class's static shareIntent method.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

public class ShareIntentCaller : MonoBehaviour {
	
	public FBCallerMenu fb;
	public BuyGas gas;

	private AndroidJavaClass jclass;
	private AndroidJavaClass unityClass;
	private AndroidJavaObject activity;
	private LabelManager lbl;
	private string label;

	void Awake(){
		lbl = gameObject.GetComponent<LabelManager> ();
		label = string.Empty;
	}

	void Start () 
	{
		unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		jclass = new AndroidJavaClass ("mx.zalvivo.panda.IntentCaller");
	}

	public void OnClick(){
		label = lbl.GetLabel ("invite_friends");
		StartCoroutine ("InviteFriendsAndroidIntent");
	}

	public void InviteFacebookFriends(){
		label = lbl.GetLabel ("invite_friends");
		fb.InviteFriendsForReward (label);
	}

	public void InviteWhatsAppFriends(){
		label = lbl.GetLabel ("invite_friends");
		StartCoroutine ("InviteFriendsAndroidIntent");
	}

	IEnumerator InviteFriendsIOSIntent(){
		fb.InviteFriends (label);
		yield return null;
	}

	IEnumerator InviteFriendsAndroidIntent(){
		object[] intentArgs = { activity, label };
		jclass.CallStatic("shareIntent", intentArgs );
		yield return new WaitForSeconds(0.0f);
	}

	/// <summary>
	/// Launches another installed app by package name, using the launch intent from the activity's
	/// package manager.
	/// </summary>
	void StartAndroidPackage (string package) {
		AndroidJavaObject pm = activity.Call<AndroidJavaObject> ("getPackageManager");
		AndroidJavaObject launchIntent = pm.Call<AndroidJavaObject> ("getLaunchIntentForPackage", package);
		activity.Call("startActivity", launchIntent);
	}
}
