/*
 * Drives a ten-stage turbo meter shown through the turbos sprites and matching glow heights. Rub
 * updates fill it one stage per rubHops calls, and onTurboFull fires once when stage 9 is reached.
 * Turbo fires onTurbo and drains the meter over turboDuration, during which filling is ignored.
 * Before the tutorial has been launched, a showcase loop cycles through the stages until
 * StopShowCase resets the meter to empty. turbos and glowPositions need at least ten entries, and
 * glowPositions needs at least as many as turbos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class TurboCharger : MonoBehaviour {

    public StateManagerJS stateManager;
    public RubController counter;
    public PandaScript2 panda;
    public RunningEffect run;
    public ParticleSystem glow; 
    public float turboDuration;
    public int rubHops;
    public Sprite[] turbos;
    public float[] glowPositions;
    public List<EventDelegate> onTurbo;
    public List<EventDelegate> onTurboFull;
    public List<EventDelegate> onTurboEmpty; 

    bool triggeredButton;
    bool executingTurbo;
    SpriteRenderer sr;

    int cont;
    int state;
    [HideInInspector]
    public int turbosLaunched;

	// Use this for initialization
	void Start () {
        triggeredButton = false;
        executingTurbo = false;
        turbosLaunched = 0;
        cont = 0;
        state = 0;
        sr = gameObject.GetComponent<SpriteRenderer>();

        if (!stateManager.tutorialLaunched)
        {
            StartShowCase();
        }
	}

    public void UpdateTurboCharger()
    {
        if (!executingTurbo) {
            cont++;
            // With rubHops at 5, the meter gains a stage every 5 calls and is full after 45.
            if (cont >= rubHops) {
                cont = 0;
                if (state < 9) {
                    state++;
                }
                // triggeredButton keeps onTurboFull from firing again until the turbo that follows
                // has finished.
                if (state == 9 && !triggeredButton) {
                    triggeredButton = true;
                    EventDelegate.Execute(onTurboFull);
                }

                sr.sprite = turbos[state];
                glow.transform.localPosition = new Vector3(glow.transform.localPosition.x,glowPositions[state],glow.transform.localPosition.z);
            }
        }
    }

    public void Turbo()
    {
        executingTurbo = true;
        turbosLaunched++;
        EventDelegate.Execute(onTurbo);
        StartCoroutine("EmptyTurboCharger");
    }

    public void StartShowCase()
    {
        
        StartCoroutine("ShowCase");
    }

    public void StopShowCase()
    {
        StopCoroutine("ShowCase");
        sr.sprite = turbos[0];
        glow.transform.localPosition = new Vector3(glow.transform.localPosition.x, glowPositions[0], glow.transform.localPosition.z);
    }

    IEnumerator ShowCase()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            
            for(int i = 0; i < turbos.Length ; i++)
            {
                sr.sprite = turbos[i];
                glow.transform.localPosition = new Vector3(glow.transform.localPosition.x, glowPositions[i], glow.transform.localPosition.z);
                // The last stage holds for an extra 2.3 s before the loop restarts from stage 0.
                if(i == turbos.Length - 1)
                {
                    yield return new WaitForSeconds(2.3f);
                }
                yield return new WaitForSeconds(0.147f);
            }

            

        }
    }

    IEnumerator EmptyTurboCharger()
    {
       
        state = 0;
        // Ten equal steps from stage 9 down to 0; for example, a 5 s turbo shows each stage for
        // 0.5 s. The filling flags are cleared only after the last step.
        float timeHops = turboDuration / 10f;
        for (int i = 9; i >= 0 ; i--)
        {
            

            sr.sprite = turbos[i];
            glow.transform.localPosition = new Vector3(glow.transform.localPosition.x, glowPositions[i], glow.transform.localPosition.z);

            yield return new WaitForSeconds(timeHops);
        }
        triggeredButton = false;
        executingTurbo = false;
    }
}
