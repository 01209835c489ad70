/*
 * On click, tests connectivity with a download. On success it calls ShareScore on the FBCallerGame
 * found on the "FB"-tagged object; on failure it opens the error popup.
 */
using UnityEngine;
using System.Collections;

public class FBShare : MonoBehaviour 
{
	private LabelManager lmgr;
	public DistanceCounter score;

	public PopUpCaller errorHandler;
	
	
	// Use this for initialization
	void Start ()
	{
		lmgr = this.gameObject.GetComponent<LabelManager>();
	}
	
	public void EnableFBShare()
	{
		this.gameObject.SetActive(true);
	}
	
	private void OnClick()
	{
		StartCoroutine("TestConnection");
	}
	
	public IEnumerator TestConnection()
	{	
		string url = "http://connectivity.example/images/logo/icon.png";
		
		WWW www = new WWW(url);
		
		yield return www;
		
		if(www.error == null || www.error == string.Empty)
		{
			GameObject.FindGameObjectWithTag("FB").GetComponent<FBCallerGame>().ShareScore();
		}
		else
		{
			errorHandler.Initialize();
		}
	}
}
