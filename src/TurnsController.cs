/*
 * Rotates the camera at random intervals until GameOver. Start reads the screen orientation and
 * calls Initialize if initialized is preset. Initialize fetches the camera TweenRotation and this
 * object's UIPlayTween, then starts TurnsTriggerer. In portrait each turn is a ±180 flip that also
 * flips the panda, zooms and dims the GUI while upside down. In landscape it is a random angle.
 * Each turn shows a left or right alert first. GameOver stops the loop, publishes the turn counts
 * and restores the GUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TurnsController : MonoBehaviour 
{
	public GameObject camera;
	public CameraScript cameraScript;

	public GameObject turnsNotifier;

	public PandaScript1 panda;

	private string scrOrient;

	public float minTimeInterval;
	public float maxTimeInterval;

	public float minAngleRange;
	public float maxAngleRange;

	public float durationGUIAlert;

	public bool upsideDown;
	
	public bool initialized;

	public UIWidget[] guiWidgets;
	public SpriteRenderer speedometer;

	private TweenRotation rotation;
	private UIPlayTween player;
	private UIPlayTween guiPlayer;
	private UISprite guiSprite;

	private bool eog;
	
	private float degrees;

	private int turnsCounter;
	private float spinDegreesCounter;
	
	// Use this for initialization
	void Start () 
	{
		// Defaults to "Portrait" when no orientation is saved.
		scrOrient = PlayerPrefs.GetString("ks_orientation", "Portrait");

		turnsCounter = 0;
		spinDegreesCounter = 0;

		guiPlayer = turnsNotifier.GetComponent<UIPlayTween>();
		guiSprite = turnsNotifier.GetComponent<UISprite>();
		
		upsideDown = false;

		if(initialized)
		{
			Initialize();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void Initialize()
	{
		initialized = true;

		eog = false;
		rotation = camera.GetComponent<TweenRotation>();
		player = this.gameObject.GetComponent<UIPlayTween>();
		
		StartCoroutine("TurnsTriggerer");
	}

	private IEnumerator TurnsTriggerer()
	{
		float interval = 0;
		
		while(!eog)
		{	
			interval = Random.Range(minTimeInterval, maxTimeInterval);
			int direction = Random.Range(0, 1);

			switch(scrOrient)
			{
			case "Portrait":
				// A coin flip: a non-negative draw gives 180, otherwise -180.
				degrees = Random.Range(-1.0f, 1.0f) >= 0 ? 180 : -180;
				break;
			case "Landscape":
				degrees = Random.Range(minAngleRange, maxAngleRange);
				break;
			}

			// The target adds degrees to the current z angle; for example, z 90 with degrees -180
			// gives -90.
			Vector3 to = new Vector3(camera.transform.rotation.eulerAngles.x, camera.transform.rotation.eulerAngles.y, camera.transform.rotation.eulerAngles.z + degrees);
			
			if(scrOrient == "Landscape")
			{
				rotation.from = camera.transform.rotation.eulerAngles;
				rotation.to = to;
				
				// The alert plays fully before the rotation tween starts.
				yield return StartCoroutine("ShowGUIAlert");
				
				player.Play(true);


				turnsCounter += 1;

				// Degrees are counted as absolute values, so turns of -180 and 180 total 360.
				spinDegreesCounter += Mathf.Abs(degrees);
			}
			else
			{
				float val = Random.Range(0f, 1f);

				if(val >= 0)
				{
					// upsideDown is flipped before ChangeAlphaOnGUI reads it, so dimming follows
					// the new orientation.
					upsideDown = !upsideDown;
					
					rotation.from = camera.transform.rotation.eulerAngles;
					rotation.to = to;
					
					yield return StartCoroutine("ShowGUIAlert");
					panda.SetUpsideDown();
					StartCoroutine("ChangeAlphaOnGUI");
					
					cameraScript.ZoomOutAndTurn();
					player.Play(true);


					turnsCounter += 1;
					spinDegreesCounter += Mathf.Abs(degrees);
				}
			}
			
			// The interval drawn at the top of the loop is waited after the turn.
			yield return new WaitForSeconds(interval);
		}
	}

	private IEnumerator ChangeAlphaOnGUI()
	{
		// Dimming waits 3.5 seconds and is skipped if the game ended meanwhile; restoring waits
		// only 0.5 seconds.
		if(upsideDown)
		{
			yield return new WaitForSeconds(3.5f);
			if(!eog)
			{
				foreach(UIWidget widget in guiWidgets)
				{
					widget.alpha = .3f;
				}
				speedometer.color = new Color(255, 255, 255, .3f);
			}
		}
		else
		{
			yield return new WaitForSeconds(.5f);
			foreach(UIWidget widget in guiWidgets)
			{
				widget.alpha = 1f;
			}
			speedometer.color = new Color(255, 255, 255, 1);
		}
	}

	private IEnumerator ShowGUIAlert()
	{
		string name = string.Empty;
		// Zero or negative degrees show the left-turn sprite, so a -180 flip reads as left.
		if(degrees <= 0)
		{
			name = "left_turn";
		}
		else
		{
			name = "right_turn";
		}

		guiSprite.spriteName = name;
		guiPlayer.Play(true);
		yield return new WaitForSeconds(durationGUIAlert);
	}


	public void GameOver()
	{
		eog = true;
		StateManagerJS.turnsCounter = this.turnsCounter;
		StateManagerJS.spinDegreesCounter = this.spinDegreesCounter;

		// eog also ends the loop at its next check, and StopCoroutine halts one that is waiting.
		StopCoroutine("TurnsTriggerer");

		GUIWidgetsVisible();
	}

	private void GUIWidgetsVisible()
	{
		foreach(UIWidget widget in guiWidgets)
		{
			widget.alpha = 1f;
		}
		speedometer.color = new Color(255, 255, 255, 1);
	}
}
