/*
 * Once the game has started and forward movement is enabled, eases the panda up to maxYDelta above
 * its start height while not braking, and back down while braking. GameOver takes a heart when
 * crashes are enabled. When LifeScript reports the hit as fatal, it spawns the crash effect at the
 * camera, runs onCrash, runs onMenuAfterCrash after the tutorial, lowers the music and sends
 * DeletePanda.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PandaScript2 : MonoBehaviour 
{
	public StateManagerJS stateManager;

	public bool enableCrashes;
	private bool dead;

	public RunningEffect run;

	public GameObject crash;

	public ParticleSystem flames1;
	public ParticleSystem flames2;

	public LifeScript life;

	public bool braking;
	public float maxYDelta;
	public bool forwardMovementEnabled;

	private float initialY;

	public System.Collections.Generic.List<EventDelegate> onCrash;
	public System.Collections.Generic.List<EventDelegate> onMenuAfterCrash;

	void Start () 
	{
		initialY = transform.position.y;
	}

	void Update () 
	{
		if(forwardMovementEnabled)
		{
			if(RunningEffect.isGameStarted())
			{
				if(!braking)
				{
					// The rise is 0.02 per frame and can overshoot the limit by up to one step.
					if(transform.position.y <= (initialY + maxYDelta))
					{
						float newY = transform.position.y + 0.02f;
						
						transform.position = new Vector3(transform.position.x, newY, transform.position.z);
					}	
				}
				
				if(braking)
				{
					// The drop is 0.2 per frame and can end up to one step below initialY.
					if(transform.position.y >= initialY)
					{
						float newY = transform.position.y - .2f;
						
						transform.position = new Vector3(transform.position.x, newY, transform.position.z);
					}	
				}
			}
		}
	}
	
	public void Braking(bool state)
	{
		braking = state;
	}
	
	public void MakePandaMortal()
	{
		enableCrashes = true;
	}
	
	void GameOver()
	{
		// While crashes are disabled, dead stays false and no heart is taken.
		if(enableCrashes)
			dead = !life.DecreaseHeart();
		
		if(dead)
		{
			// Reset so the next hit is judged afresh.
			dead = false;

			Instantiate(crash, new Vector3(Camera.main.transform.position.x + 0.2f, Camera.main.transform.position.y, -3), Quaternion.identity);
			StartCoroutine("OnCrash");
			GameAudioController.LowerMusicVolume();

			this.gameObject.SendMessage("DeletePanda");
		}
	}

	private IEnumerator OnCrash()
	{
		EventDelegate.Execute(onCrash);
		if(stateManager == null)
		{
			// The state manager is found lazily on the "FB"-tagged object when not assigned.
			stateManager = GameObject.FindGameObjectWithTag("FB").GetComponent<StateManagerJS>();
		}
		if(stateManager.tutorialLaunched)
		{
			EventDelegate.Execute(onMenuAfterCrash);
		}
		yield return null;
	}

	public void PlayFlames()
	{
		flames1.Play();
		flames2.Play();
	}

}
