/*
 * Runs pauseActions on click and when the application pauses. On resume, it reloads the current
 * scene if RunningEffect asks for a restart. shown tracks visibility for ToggleActive.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseButton : MonoBehaviour 
{
	public RunningEffect run;
	public List<EventDelegate> pauseActions;

	private bool shown = true;

	// Use this for initialization
	void Start () 
	{
		this.gameObject.SetActive(shown);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ToggleActive()
	{
		shown = !shown;
		this.gameObject.SetActive(shown);
	}

	public void Disable()
	{
		this.gameObject.SetActive(false);
	}

	public void OnClick()
	{
		EventDelegate.Execute (pauseActions);
	}

	void OnApplicationPause(bool pauseStatus) 
	{
		if(pauseStatus)
		{
			EventDelegate.Execute (pauseActions); 
		}
		else
		{
			// The reload happens only when RunningEffect reports a restart on unpause.
			if(run.GetRestartOnUnpause())
			{
				Application.LoadLevel (Application.loadedLevel);
			}
		}
	}
}
