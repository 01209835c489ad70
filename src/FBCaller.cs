/*
 * Base Facebook SDK handling for Unity. Start initializes the SDK, and subclasses override
 * LoginFB, the login callback and OnLoggedIn to run their own flows. The first successful login is
 * recorded in PlayerPrefs as a flag and the user id. OnLoggedIn appends the access token to the
 * shared profile query. A picture is fetched in two steps: a Graph call returns a JSON image URL,
 * then a coroutine downloads that URL and passes the texture to a callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Facebook.MiniJSON;
using System.Net;

public class FBCaller : MonoBehaviour {


	public enum CallType{
		Login,
		Leaderboard,
		Share,
		InviteFriends,
	};

	public UILabel DebugLabel;


	protected string meQueryString = "/v2.0/me?fields=id,name,friends.limit(100).fields(first_name,id,picture.width(128).height(128))";
	private delegate void LoadPictureCallback(Texture texture);
	private static Dictionary<string,string> profile = null;
	private static List<object> friends = null;

	private int fbLoginStored;


	public virtual void Awake()
	{
		// Keeps this object alive across scene loads, so SDK callbacks still find it.
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Start()
	{
		fbLoginStored = PlayerPrefs.GetInt("ks_facebook_login", 0);
		Initialize();
	}

	
	public virtual void Initialize()
	{
		FB.Init(SetInit, OnHideUnity, null);
	}
	
	protected virtual void SetInit()
	{
		enabled = true;
	}
	
	public virtual void LoginFB(CallType type){}
	
	private bool CheckForInternetConnection()
	{    
	    WebClient  client = null;
        Stream     stream = null;       

	    try {
	        client = new WebClient ();            
	        stream = client.OpenRead ("http://www.google.com");

	        return true;
	    }        
	    catch (Exception) {
	        return false;
	    }        
	    finally {
	        if (client != null) client.Dispose ();            
	        if (stream != null) stream.Dispose ();
	    }
	}
	
	
	public void logoutFB(){
		FB.Logout();
		Debug.Log("Logout FB");
	}


	public bool isLoggedIn()
	{
		return FB.IsLoggedIn;
	}
	
	/*
	CALLBACKS

	*/	
	protected virtual void LoginCallback (FBResult result) 
	{
		// Only the first successful login writes the flag and user id; later logins leave the
		// stored id unchanged.
		if(FB.IsLoggedIn && PlayerPrefs.GetInt("ks_facebook_login",0) == 0)
		{
			PlayerPrefs.SetInt("ks_facebook_login", 1);
			PlayerPrefs.SetString("ks_userId", FB.UserId);
		}
	}
	
	protected virtual void OnLoggedIn()
	{
	  meQueryString += "&access_token=" + FB.AccessToken;
	}

	
	private void MyPictureCallback(Texture texture)
	{
		Util.Log("MyPictureCallback");
		// A null texture starts the lookup again through the current user's Graph picture URL.
		if (texture == null)
		{
			LoadPictureAPI(Util.GetPictureURL("me", 128, 128), MyPictureCallback);
			return;
		}
		GameStateManager.UserTexture = texture;
	}
	
	
	private void LoadPictureAPI(string url, LoadPictureCallback callback)
	{
		FB.API(url, Facebook.HttpMethod.GET, result =>
		{
			// On error the callback is never invoked, so the caller receives no texture.
			if (result.Error != null)
			{
				Util.LogError(result.Error);
				return;
			}
			var imageUrl = Util.DeserializePictureURLString(result.Text);
			
			StartCoroutine(LoadPictureEnumerator(imageUrl, callback));
		});
	}
	
	private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		var www = new WWW(url);
		yield return www;
		callback(www.texture);
	}
	


	protected virtual void OnHideUnity(bool isGameShown)
	{
	}
	

}
