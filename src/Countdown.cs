/*
 * Runs the start-of-game sequence: Initialize fires onStart, starts the music and launches a 3-2-1
 * countdown on this object's label. In parallel, a second coroutine fires a series of flame bursts
 * on the panda. onFinished fires at "Go!", and the label is cleared 1.3 s later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Countdown : MonoBehaviour {
	
    UILabel countdown;
    public PandaScript2 panda; 
    public SoundEffectsHolder onStartSound;
	public List<EventDelegate> onStart;
	public List<EventDelegate> onFinished;

    public void Initialize()
    {

        countdown = gameObject.GetComponent<UILabel>();
		EventDelegate.Execute(onStart);
        GameAudioController.InitializeMusic();
        StartCoroutine("StartCountdown");
    }

    

    IEnumerator StartCountdown()
    {
        StartCoroutine("FlamesShower");
        onStartSound.PlayOnStart();
        // Each number stays for 1.35 s, so "Go!" appears about 4.05 s after the start.
        for (int i = 3; i > 0; i--)
        {
            if(countdown != null)
            countdown.text = ""+i;
            yield return new WaitForSeconds(1.35f);
        }

        if(countdown != null)
        countdown.text = "Go!";

		EventDelegate.Execute(onFinished);
		yield return new WaitForSeconds(1.3f);

        if(countdown != null)
       countdown.text = "";

    }

    /// <summary>
    /// Fires eight flames: three about 0.7 to 0.8 s apart, four about 0.6 to 0.68 s apart, then one
    /// more after a 1.5 s pause.
    /// </summary>
    IEnumerator FlamesShower()
    {
        float random = 0;
        yield return new WaitForSeconds(0.4f);
        for (int i = 0; i < 3; i++)
        {
            panda.PlayFlames();
            random = Random.Range(0.7f, 0.8f);
            yield return new WaitForSeconds(random);
        }

        for (int i = 0; i < 4; i++)
        {
            panda.PlayFlames();
            random = Random.Range(0.6f, 0.68f);
            yield return new WaitForSeconds(random);
        }

        yield return new WaitForSeconds(1.5f);
        
        panda.PlayFlames();
       
    }


}
