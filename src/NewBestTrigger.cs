using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// When DistanceCounter has flagged a new best, sets the "new_best" label, waits 0.2 seconds, then
/// runs onBestScore and plays the particles. It gives the right answer only after SaveScore has
/// run.
/// </summary>
public class NewBestTrigger : MonoBehaviour 
{
	public DistanceCounter score;
	public ParticleSystem congrats;
	public List<EventDelegate> onBestScore;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void CheckIfNewBest()
	{
		if(score.IsNewBest())
		{
			Debug.Log("New Best2!");
			StartCoroutine("PlayCongrats");
		}
	}

	private IEnumerator PlayCongrats()
	{
		this.gameObject.GetComponent<LabelManager>().UpdateLabel("new_best");
		yield return new WaitForSeconds(.2f);
		EventDelegate.Execute(onBestScore);
		congrats.Play();
	}
}
