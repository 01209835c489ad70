/*
 * Holds the heart count and builds the heart row. Start picks maxHearts, clones heartObject along
 * x and places the buyer after the last heart. HeartScript instances read maxHearts and
 * activeHearts every frame to draw themselves. DecreaseHeart never drops below one heart; it
 * returns false when a hit at one heart should end the game. StartShowCase and StopShowCase run a
 * demo with random missing hearts and put LifeBuyer into testing mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LifeScript : MonoBehaviour 
{
	public SoundEffectsHolder soundEffects;

	public int maxPossibleHearts;
	public int maxHearts;
	private float xAcummVal;

	public float xOffset;

	public int activeHearts;

	public GameObject heartObject;

	public GameObject buyer;

	public UIPlayTween pandaTweener;

	public GameObject damageSparks;

	public TweenColor[] damageIndicators;

	private bool soundEnabled;

	public StateManagerTutorial stateManager;

	private bool tutorial;

	public List<EventDelegate> onLifeDecrease;
	public bool isTutorial;

	// Use this for initialization
	void Awake () 
	{
		tutorial = false;

		// Keeps maxHearts at no more than maxPossibleHearts.
		if(maxHearts + 1 > maxPossibleHearts)
		{
			maxHearts = maxPossibleHearts;
		}
	}

	void Start()
	{
		soundEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1 ? true : false;
		xAcummVal = 0;
		
		// The tutorial always uses 5 hearts.
		if(stateManager != null)
		{
			if(stateManager.isTutorialOn)
			{
				maxHearts = 5;
			}
			else
			{
				maxHearts = Motorcycle.maxHearts;
			}
		}
		else
		{
			maxHearts = Motorcycle.maxHearts;
		}
		
		InitializeHearts();
	}

	private void InitializeHearts()
	{
		// Ids fall from left to right. For example, with maxHearts 3: the original gets id 2 at x,
		// the copies get id 1 at x+xOffset and id 0 at x+2*xOffset, and the buyer goes to
		// x+3*xOffset. Lost hearts therefore disappear from the right.
		heartObject.GetComponent<HeartScript>().id = maxHearts - 1;
		for(int i = 1; i < maxHearts; i ++)
		{
			xAcummVal += xOffset;
			Vector3 newPos = new Vector3(heartObject.transform.position.x + xAcummVal, heartObject.transform.position.y, heartObject.transform.position.z);

			GameObject cop = (GameObject) Instantiate(heartObject, newPos, Quaternion.identity);
			cop.transform.parent = heartObject.transform.parent;

			cop.GetComponent<HeartScript>().id = maxHearts - 1 - i;
			cop.GetComponent<HeartScript>().Enable();
		}

		xAcummVal += xOffset;
		buyer.transform.position = new Vector3(heartObject.transform.position.x + xAcummVal, buyer.transform.position.y, buyer.transform.position.z);

		// During a showcase, the count set by StartShowCase is kept.
		if(!tutorial)
		{
			activeHearts = maxHearts;
		}
	}

	public void SetMaxLife()
	{
		// Calls AddHeart maxHearts - activeHearts times, filling the bar.
		for(int i = activeHearts; i < maxHearts; i ++)
		{
			AddHeart(1);
		}
	}

	/// <summary>
	/// There is no upper bound here; LifeBuyer and SetMaxLife check against maxHearts before
	/// calling.
	/// </summary>
	public void AddHeart(int num)
	{
		this.activeHearts ++;

		StopBlinkMode();

		soundEffects.PlayOnLifeIncreased ();
	}

	public void EnableLifeBar()
	{
		this.gameObject.SetActive(true);
	}

	public void DisableLifeBar()
	{
		this.gameObject.SetActive(false);
	}

	public bool DecreaseHeart()
	{
		Debug.Log("Called");
		bool state = true;

		// At one heart the count stays at 1 and false signals a fatal hit.
		if(activeHearts == 1)
		{
			state = false;
		}
		else
		{
			activeHearts--;
			state = true;

			// Dropping to the last heart turns on the damage sparks; AddHeart turns them off.
			if(activeHearts == 1)
			{
				StartBlinkMode();
			}
		}

		// The buy button may now become affordable and visible.
		buyer.GetComponent<LifeBuyer>().CheckForEnable();
		
		pandaTweener.Play(true);

		EventDelegate.Execute(onLifeDecrease);

		// In tutorial mode every hit is survivable.
		if(isTutorial)
		{
			return true;
		}

		return state;
	}

	public void AddHeartDemo(int num)
	{
		this.activeHearts ++;

		// Once the demo bar is full again, hearts are removed after a delay so the demo repeats.
		if(activeHearts == maxHearts)
		{
			StartCoroutine("DelayedRestart");
		}
	}
	
	private void StartBlinkMode()
	{	
		damageSparks.SetActive(true);
	}
	
	private void StopBlinkMode()
	{
		damageSparks.SetActive(false);
	}
	
	public void StartShowCase()
	{
		tutorial = true;
		activeHearts = Motorcycle.maxHearts;
		this.gameObject.GetComponent<UISprite>().alpha = 1;
		this.gameObject.GetComponent<TweenAlpha>().enabled = false;
		this.gameObject.SetActive(true);
		buyer.GetComponent<LifeBuyer>().testing = true;

		// The integer Random.Range excludes its upper bound, so with 5 max hearts this removes 1
		// or 2.
		int rang = Random.Range(1, Motorcycle.maxHearts-2);
		activeHearts = activeHearts - rang;
		buyer.GetComponent<LifeBuyer>().CheckForEnable();
	}

	public void StopShowCase()
	{
		tutorial = false;
		this.gameObject.GetComponent<UISprite>().alpha = 0;
		buyer.GetComponent<LifeBuyer>().testing = false;
		this.gameObject.GetComponent<TweenAlpha>().enabled = true;
		// Cancels a pending demo reset before restoring the full count.
		StopCoroutine("DelayedRestart");
		activeHearts = maxHearts;
	}

	private IEnumerator DelayedRestart()
	{	
		yield return new WaitForSeconds(2f);

		// With maxHearts 5, this removes 1 to 3 hearts.
		activeHearts = activeHearts - Random.Range(1, maxHearts - 1);

		buyer.GetComponent<LifeBuyer>().CheckForEnable();
	}

	private void RefreshIcons()
	{
	}

}
