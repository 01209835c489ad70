/*
 * Switches the leaderboard between two views and keeps the button sprite in step. When the
 * controller is not remote, a click looks up the FBCallerGame on the "FB"-tagged object and tests
 * connectivity with a download. Success asks for the leaderboard and failure opens the error
 * popup. The view toggles either way.
 */
using UnityEngine;
using System.Collections;

public class FBLeaderboard : MonoBehaviour 
{
	public LeaderboardController controller;
	public FBCallerGame caller;
	public PopUpCaller errorHandler;

	public UISprite sprite;

	public UIButton button;

	void OnClick()
	{
		// The sprite is chosen from controller.remote as read before ToggleLeaderboard is called.
		if(controller.remote)
		{
			sprite.spriteName = "friends";
			button.normalSprite = "friends";
			controller.ToggleLeaderboard();
		}
		else
		{
			caller = GameObject.FindGameObjectWithTag("FB").GetComponent<FBCallerGame>();
			StartCoroutine("TestConnection");
			sprite.spriteName = "local";
			button.normalSprite = "local";
			controller.ToggleLeaderboard();
			
		}
	}

	public IEnumerator TestConnection()
	{	
		string url = "http://connectivity.example/images/logo/icon.png";
		
		WWW www = new WWW(url);
		
		yield return www;
		
		// A null or empty error counts as a successful download.
		if(www.error == null || www.error == string.Empty)
		{
			caller.GetLeaderboard();
		}
		else
		{
			errorHandler.Initialize();
		}
	}

	public void ToggleLeaderBoard()
	{
		if(controller.remote)
		{
			sprite.spriteName = "friends";
			button.normalSprite = "friends";
		}
		else
		{
			sprite.spriteName = "local";
			button.normalSprite = "local";
		}

		controller.ToggleLeaderboard();
	}

	public void Enable()
	{
		this.gameObject.SetActive(true);
	}
}
