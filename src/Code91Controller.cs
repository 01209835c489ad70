/*
 * Keeps a single persistent controller that caps the frame rate, keeps the screen awake, and after
 * a delay shows the ball and letters and plays audio if the sound preference allows it. Completed
 * marks completion and runs the onCompleted delegates. CallNextScene hides the children and, if
 * loading is enabled, opens the menu scene when the tutorial flag is stored and the video scene
 * otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System; // Arrays, Exceptions

public class Code91Controller : MonoBehaviour {

    static Code91Controller instance = null;

    public AudioSource audio;
	
	public bool loadNextScene;
	public string videoSceneName;
	public string menuSceneName;

	public GameObject ball;
	public GameObject letters;
	
	public float initialDelay;
	public bool completed;
	
	public GameObject [] children;
	
	private bool soundEnabled;
	
	public static Code91Controller Instance
    {
        get { return instance;}
    }
	
	void Awake(){
		
		// A second instance destroys its own object and returns, so only the first one sets the
		// frame rate and survives scene loads.
		if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        } else {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate  = 30;

            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
	}
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine("Initialize");

        tutorialLaunched = (PlayerPrefs.GetInt("ks_tutorial",0) == 1) ? true : false;
		
	}
	
	IEnumerator Initialize(){
		
		// Sound defaults to on, because a missing "ks_sound_enabled" key reads as 1.
		instance.soundEnabled = (PlayerPrefs.GetInt("ks_sound_enabled",1) == 1) ? true : false;
		
		yield return new WaitForSeconds(initialDelay);
		
		ball.SetActive(true);
		letters.SetActive(true);
		
		// Play Sound
		 if(instance.soundEnabled && !audio.isPlaying)
		{
			audio.Play();
		}
	
	}
	
	public static bool IsCompleted(){
		return instance.completed;
	}
	
	public void Completed(){
		instance.completed = true;
		EventDelegate.Execute(onCompleted);
		
	}

	public List<EventDelegate> onCompleted;
    
    private bool tutorialLaunched;
	
	public void CallNextScene(){
		
		// Deactivate Children
        foreach(GameObject c in children)
        {
            c.SetActive(false);
        }

        if (loadNextScene)
        {
            if (tutorialLaunched)
            {
                Application.LoadLevel(menuSceneName);
            }
            else
            {
                Application.LoadLevel(videoSceneName);
            }
        }
	}
}
