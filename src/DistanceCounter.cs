/*
 * Keeps a running distance score on a label. InitializeScore starts a coroutine that, every
 * refreshRate seconds, adds an amount derived from the RunningEffect speed plus any bonus from
 * AddScore. It fires onTriggerTurns once when the distance reaches triggerTurns, and writes the
 * zero-padded value to the label. ToggleScoreCounter pauses and resumes the loop, and StopScript
 * ends it. SaveScore freezes the label, parses it, inserts it into a five-entry score table in
 * PlayerPrefs and flags a new best. TweenScale then picks which delegate list runs after the
 * end-of-game scale tween.
 */
using UnityEngine;
using System.Collections;

public class DistanceCounter : MonoBehaviour 
{
	private float distance;

	private float acum;

	private bool stop;
	private bool pause;
	private bool eog;

	private bool newBest;

	private bool gameEnded;

	public StateManagerJS stateManager;

	public TweenController restart;
	public TweenScale scaleTween;

	public UILabel score;
	public int scoreLength;

	public RunningEffect run;

	public float refreshRate;

	public FBCallerGame caller;

	private int bonusAcum;

	public float triggerTurns;

	private bool initializedTurns = false;

	public MultiplierScript multiplier;

	public System.Collections.Generic.List<EventDelegate> onTweenEnd;
	public System.Collections.Generic.List<EventDelegate> onTweenEndTutorial;

	public System.Collections.Generic.List<EventDelegate> onTriggerTurns;
	private bool counting = true;

	public bool autoUpdateOnFacebook = true;


	void Start () 
	{
		counting = true;
		initializedTurns = false;
		newBest = false;
		gameEnded = false;
		score.text = completeSizeLeft(scoreLength, "", "0");
		acum = 0;
		eog = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void InitializeScore()
	{
		StartCoroutine("UpdateScore");

	}

	private IEnumerator UpdateScore()
	{
		while(counting && !stop)
		{
			double speed = run.getSpeed();
			// Speed becomes a per-tick increment. For example, with speed 0.01 and refreshRate
			// 0.5: 0.01*1500=15, +10=25, /3.6≈6.944, *0.5≈3.472, *0.6≈2.083. A distance of 100
			// becomes 102.083, which rounds to 102.
			double guiSpeedVal = System.Math.Round(speed, 4) * 1500;
			guiSpeedVal = guiSpeedVal + 10;
			guiSpeedVal = guiSpeedVal / 3.6;
			guiSpeedVal = guiSpeedVal * this.refreshRate;
			guiSpeedVal = guiSpeedVal * 0.6;
			distance = distance + (float)guiSpeedVal;
			distance = Mathf.Round(distance);

			// The bonus is folded in after the wait, so it appears in the same label update as
			// this tick's distance.
			yield return new WaitForSeconds(refreshRate);

			if(bonusAcum > 0)
			{
				distance += bonusAcum;
				bonusAcum = 0;
			}

			// initializedTurns is shared with ManualTurn, so onTriggerTurns runs at most once,
			// whichever path reaches it first.
			if(distance >= triggerTurns && !initializedTurns)
			{
				initializedTurns = true;
				EventDelegate.Execute(onTriggerTurns);
			}

			string strDistance = completeSizeLeft(scoreLength, distance + "", "0");

			// After SaveScore sets gameEnded, the loop may keep counting, but the label stays at
			// the saved value.
			if(!gameEnded)
			{
				score.text = strDistance;
			}
		}

		// Only leaving through stop starts AnimateScore; leaving because counting went false does
		// not.
		if(stop)
		{
			StartCoroutine("AnimateScore");
		}
	}

	private IEnumerator AnimateScore()
	{
		Debug.Log("AnimateScore");
		yield return new WaitForSeconds(2);
	}

	public void ToggleScoreCounter()
	{
		// A loop still waiting from before the toggle is stopped first, so only one loop adds
		// distance.
		counting = !counting;
		if(counting)
		{
			StopCoroutine("UpdateScore");
			StartCoroutine("UpdateScore");
		}
	}

	public void StopScript()
	{
		// The loop sees the flag only on its next check, after the current wait ends.
		stop = true;
	}

	public void ManualTurn()
	{
		if(!initializedTurns)
		{
			initializedTurns = true;
			EventDelegate.Execute(onTriggerTurns);
		}
	}

	/// <summary>
	/// Left-pads with "0" up to length characters; the character argument is not used. A word already
	/// length long or longer comes back unchanged.
	/// </summary>
	private string completeSizeLeft(int length, string word, string character)
	{
		// i is the number of missing characters. For example, length 6 and word "42" give i=4,
		// producing "000042". A negative i adds nothing.
		for(int i = (length - word.Length), j = 0; j < i; j++)
		{
			word = "0" + word;
		}

		return word;
	}

	public void SaveScore()
	{
		ValidateSaveActualScore ();
	}

	private void ValidateSaveActualScore()
	{
		gameEnded = true;

		// The label holds the padded digits, so "000420" parses to 420.
		float aux = float.Parse(score.text);
		StateManagerJS.score = (int) aux;

		// Insertion walks ranks 1 to 5. When aux beats a slot, it takes that slot and the
		// displaced value carries down. For example, with stored values 500, 300, -1, -1, -1 and
		// aux 400: rank 2 becomes 400, rank 3 becomes 300, and the rest stay -1. Empty slots read
		// as -1, so any score of 0 or more fills them. newBest is set only when rank 1 is beaten.
		for(int i = 1; i <= 5; i++)
		{
			float backup = PlayerPrefs.GetFloat("ks_score_" + i, -1f);
			if(aux > backup)
			{
				if(i == 1)
				{
					Debug.Log("New Best!");
					newBest = true;
				}
				PlayerPrefs.SetFloat("ks_score_" + i, aux);
				aux = backup;
			}
		}

		if(autoUpdateOnFacebook)
		{
			caller.UpdateFBScore();
		}
	}

	public void TweenScale()
	{
		// With tutorialLaunched set, only onTweenEnd is attached. Otherwise the restart control is
		// hidden, the multiplier gets GameOver and onTweenEndTutorial is attached, all before the
		// tween plays.
		if(stateManager.tutorialLaunched)
			scaleTween.onFinished = onTweenEnd;
		else
		{
			restart.Disable();
			multiplier.GameOver();
			scaleTween.onFinished = onTweenEndTutorial;
		}
		scaleTween.PlayForward ();
	}

	public int GetScore()
	{
		// An inactive object reports 0 instead of parsing the label.
		if(this.gameObject.activeSelf)
			return int.Parse(score.text);
		return 0;
	}

	public string GetActualScore()
	{
		return score.text;
	}

	public void AddScore(int value)
	{
		// Bonuses accumulate here until the next tick of UpdateScore adds them to the distance and
		// clears them.
		bonusAcum += value;
	}

	public void EnableGameObject()
	{
		this.gameObject.SetActive(true);
	}

	public void DisableGameObject()
	{
		this.gameObject.SetActive(false);
	}

	public bool IsNewBest()
	{
		return newBest;
	}
}
