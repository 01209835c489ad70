/*
 * Runs the main-menu Facebook flows: login, showing the user's name and profile picture, and
 * sending app requests, one variant of which rewards gas per invited friend. OnLoggedIn runs after
 * a login callback, or when the SDK finds an existing session at init. It sends the profile query,
 * whose reply fills the name label and PlayerPrefs, and it starts the picture download. Invite
 * calls that need a login keep the message in a field so the login callback can resend it. The
 * enablers array holds menu controls that are switched back on when a login reply arrives.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

public class FBCallerMenu : FBCaller {

	public UILabel		lUserName;
	public UITexture	profileTexture;
	public GameObject	loginButton;
    public BuyGas       gas;

    public FBProfilePicLoader localLoader;
    public Texture noConnectionTexture;
    string message = string.Empty;
    bool meQueryRetried;

    public GameObject[] enablers;

    /// <summary>
    /// Left empty without calling the base, so the menu object is not kept across scene loads.
    /// </summary>
    public override void Awake()
    {
    }
	
	
	protected override void SetInit()
	{
        base.SetInit();
		// An existing session found at initialization is handled like a fresh login, which hides
		// the login button.
		if (FB.IsLoggedIn)
		{
			if(loginButton != null)
				loginButton.SetActive(false);
			OnLoggedIn();
		}
	}

    /// <summary>
    /// Parameterless overload that starts a plain login.
    /// </summary>
    public void LoginFB()
    {
        LoginFB(CallType.Login);
    }

    public override void LoginFB(CallType type)
    {
        switch (type)
        {
            case CallType.InviteFriends:
                if (!FB.IsLoggedIn)
                    FB.Login("public_profile,user_friends,email,publish_actions", LoginInviteFriends);
                break;

            // Every type except InviteFriends, including Leaderboard and Share, falls to a plain
            // login here.
            default:
                if (!FB.IsLoggedIn)
                    FB.Login("public_profile,user_friends,email,publish_actions", LoginCallback);
                break;
        }
	}
	
	protected void LoginInviteFriends(FBResult result)
	{
        
	}

    protected override void LoginCallback(FBResult result)
    {
        // Menu controls are re-enabled before the result is checked, so they come back even when
        // the login fails or is cancelled.
        EnableMainMenuButtons();
        base.LoginCallback(result);
        Debug.Log("LoginCallback: " + result.Text);
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
            if (loginButton != null)
                loginButton.SetActive(false);
        }
    }

    private void LoginCallbackFriends(FBResult result)
    {
        Debug.Log("LoginCallbackFriends: " + result.Text);
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
            Debug.Log("PLAYER PREFS SET TO 1");
            // Unlike the base callback, this path sets the flag on every successful login and does
            // not store the user id.
            PlayerPrefs.SetInt("ks_facebook_login", 1);
            if (loginButton != null)
                loginButton.SetActive(false);

            InviteFriends(message);
        }
    }

    private void LoginCallbackFriendsReward(FBResult result)
    {
        Debug.Log("LoginCallbackFriendsReward: " + result.Text);
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
            Debug.Log("REW: PLAYER PREFS SET TO 1");
            PlayerPrefs.SetInt("ks_facebook_login", 1);
            if (loginButton != null)
                loginButton.SetActive(false);

            InviteFriendsForReward(message);
        }
    }

    public virtual void InviteFriends(string message)
    {
        // An empty argument keeps the previously stored message, so a login callback that follows
        // resends the last non-empty one.
        this.message = message == string.Empty ? this.message : message;
        if (!FB.IsLoggedIn)
        {
            FB.Login("public_profile,user_friends,email,publish_actions", LoginCallbackFriends);
        }
        else
        {
            // Recipients are capped at 500, and appRequestCallback handles the reply.
            FB.AppRequest(message, null, null, null, 500, string.Empty, "Panda Boost", appRequestCallback);
        }
    }

    public virtual void InviteFriendsForReward(string message)
    {
        this.message = message == string.Empty ? this.message : message;
        if (!FB.IsLoggedIn)
        {
            FB.Login("public_profile,user_friends,email,publish_actions", LoginCallbackFriendsReward);
        }
        else
        {
            FB.AppRequest(message, null, null, null, 500, string.Empty, "Panda Boost", appRequestCallbackReward);
        }
    }

    /// <summary>
    /// Parses the reply the same way appRequestCallback does; only this variant turns the recipient
    /// count into gas.
    /// </summary>
    private void appRequestCallbackReward(FBResult result)
    {
        bool friendsInvited = false;
        Util.Log("appRequestCallback");
        if (result != null)
        {
            // The reply is read as a JSON object: a "cancelled" key means the dialog was closed,
            // and a "request" key means invites were sent.
            var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
            object value = 0;
            if (responseObject.TryGetValue("cancelled", out value))
            {
                Util.Log("Request cancelled");
            }
            else if (responseObject.TryGetValue("request", out value))
            {
                object rawList;
                // When "request" is present, "to" is expected to be a list. Otherwise no friend
                // counts.
                responseObject.TryGetValue("to", out rawList);
                Util.Log("FRIENDS: " + rawList);
                Util.Log("B4 typecast");

                List<object> friendList = rawList as List<object> ?? new List<object>();

                Debug.Log("Size of list:" + friendList.Count);
                if(friendList.Count > 0)
                {
                    friendsInvited = true;
                    // Gas grows by the number of recipients; for example, three ids under "to"
                    // pass 3.
                    gas.IncreaseGasByInvited(friendList.Count);
                }

                Util.Log("Request sent: " + result.Text);
            }
        }
    }
	
	private void appRequestCallback(FBResult result)
	{
        bool friendsInvited = false;
		Util.Log("appRequestCallback");
        if (result != null)
        {
            var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
            object value = 0;
            if (responseObject.TryGetValue("cancelled", out value))
            {
                Util.Log("Request cancelled");
            }
            else if (responseObject.TryGetValue("request", out value))
            {
                object rawList;
                responseObject.TryGetValue("to", out rawList);
                Util.Log("FRIENDS: " + rawList);
                Util.Log("B4 typecast");

                List<object> friendList = rawList as List<object> ?? new List<object>();

                Debug.Log("Size of list:" + friendList.Count);
                if(friendList.Count > 0)
                {
                    friendsInvited = true;
                }

                Util.Log("Request sent: " + result.Text);
            }
        }
	}
	
	public System.Collections.IEnumerator LoadLocalPicture()
	{
		// The literal "null" is the fallback when no user id was ever stored, and in that case the
		// download is skipped.
		string userId = PlayerPrefs.GetString("ks_userId", "null");
		string url = string.Empty;
		if(userId != "null")
		{
			url = "https://graph.facebook.com/" + userId + "/picture?g&width=200&height=200";
			WWW www = new WWW(url);
			yield return www;
			// A null or empty error means success; otherwise the fallback texture is shown.
			if (www.error == null || www.error == string.Empty)
			{
				Texture2D profilePic = www.texture;

				profileTexture.mainTexture = profilePic;
			}
			else
			{
				profileTexture.mainTexture = noConnectionTexture;
			}
		}
		else
		{
			yield return null;
		}
		
	}
	
	private System.Collections.IEnumerator LoadPicture()
	{
		// Skipped once the FBProfilePicLoader reports that the picture is loaded.
		if(!localLoader.pictureLoaded)
		{
			string url = "https://graph.facebook.com/" + FB.UserId + "/picture?g&width=200&height=200";
			Debug.Log (url);
			WWW www = new WWW(url);
			yield return www;
			if (www.error == null || www.error == string.Empty)
			{
				Texture2D profilePic = www.texture;
				
				profileTexture.mainTexture = profilePic;
			}
			else
			{
				profileTexture.mainTexture = noConnectionTexture;
			}			
		}
	}
	
	protected override void OnLoggedIn()
	{
		base.OnLoggedIn();
		// Resets the retry guard so each login gets one retry of the profile query.
		meQueryRetried = false;
		FB.API(meQueryString, Facebook.HttpMethod.GET, APICallback, null);
		// Started by name, so the coroutine must stay an IEnumerator method called LoadPicture on
		// this class.
		if(profileTexture != null && profileTexture != noConnectionTexture)
			StartCoroutine("LoadPicture");
	}
	
	private void APICallback(FBResult result)
	{
		Util.Log("APICallback");
		if (result.Error != null)
		{
			Debug.LogError(result.Error);
			// On error the same query is retried once per login.
			if(!meQueryRetried)
			{
				meQueryRetried = true;
				FB.API(meQueryString, Facebook.HttpMethod.GET, APICallback, null);
			}
			return;
		}

        Debug.Log("Resultado: " + result.Text);
		
		var dict = Json.Deserialize(result.Text) as IDictionary;
		
		// Expects a "name" key in the reply; its value is shown in the label and stored under
		// ks_username.
		lUserName.text = dict["name"].ToString();
        PlayerPrefs.SetString("ks_username", dict["name"].ToString());
	}
	
	
	
	
	
	
    //This two last functions were use to disable Ui controls before the login and rorget
    //what user first tap.
    public void DisableMainMenuButtons()
    {
        foreach (GameObject enabler in enablers)
        {
            enabler.SetActive(false);
        }
    } 

    public void EnableMainMenuButtons()
    {
        foreach (GameObject enabler in enablers)
        {
            enabler.SetActive(true);
        } 
    }

}
