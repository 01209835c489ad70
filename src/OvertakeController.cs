/*
 * Plays the overtake sound when an "Obstacle" enters the trigger and the speed is above
 * speedTriggerer. The sound setting is read once at Start.
 */
using UnityEngine;

public class OvertakeController : MonoBehaviour 
{
	public AudioSource woops;

	public RunningEffect run;

	public float speedTriggerer;

	private bool soundEnabled;

	void Start () 
	{
		soundEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1 ? true : false;
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.gameObject.tag == "Obstacle")
		{
			if(soundEnabled)
			{
				if(run.speed > speedTriggerer)
				{
					// A sound already playing is restarted, so each overtake is heard from the
					// beginning.
					if(woops.isPlaying)
					{
						woops.Stop();
						woops.Play();
					}
					else
					{
						woops.Play ();
					}
				}
			}
		}
	}
}
