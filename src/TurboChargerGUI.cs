/*
 * Drives a UI turbo meter. Each rubHops calls to UpdateTurboCharger raise it one step, until it
 * reaches maxStates and fires onTurboFull once. Turbo then starts two coroutines side by side: one
 * drains the sprite back to step 0 with crashes disabled, and the other speeds up the run for
 * turboDuration, then slows it and fires onTurboEmpty. executingTurbo blocks filling until the
 * drain and its extra second end, and triggeredButton stops onTurboFull from firing again in
 * between. Before play, ShowCase cycles the sprite names with the button disabled until
 * StopShowCase, which also hides the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// GUI meter: the same fill and empty cycle as TurboCharger, with maxStates steps and NGUI sprite
/// names.
/// </summary>
public class TurboChargerGUI : MonoBehaviour {

    public StateManagerJS stateManager;
    public RubController counter;
    public PandaScript2 panda;
    public RunningEffect run;
    public ParticleSystem glow;
    public UIButton button; 
    public ParticleSystem sparks; 
    public BoxCollider collider; 
    public float turboDuration;
    public int rubHops;
    public int maxStates;
    public UIPlayTween tweener; 
    public string[] turbos;
    public float[] glowPositions;
    public List<EventDelegate> onTurbo;
    public List<EventDelegate> onTurboFull;
    public List<EventDelegate> onTurboEmpty; 


    [HideInInspector]
    public bool triggeredButton;
    [HideInInspector]
    public bool executingTurbo;
    UISprite sr;

    /// <summary>
    /// cont counts calls since the last step, and state is the current step, from 0 to maxStates.
    /// </summary>
    int cont;
    int state;
    [HideInInspector]
    public int turbosLaunched;

    // Use this for initialization
    void Start()
    {
        triggeredButton = false;
        executingTurbo = false;
        cont = 0;
        turbosLaunched = 0;
        state = 0;
        sr = gameObject.GetComponent<UISprite>();

        // Without the tutorial, the demo keeps playing until StopShowCase is called.
        if (!stateManager.tutorialLaunched)
        {
            StartShowCase();
        }
    }

    public void UpdateTurboCharger()
    {
        if (!executingTurbo)
        {
            cont++;
            // Example: with rubHops 3, the 3rd, 6th and 9th calls each raise the step. The count
            // resets even when the meter is already full.
            if (cont >= rubHops)
            {
                cont = 0;
                // turbos needs maxStates + 1 entries, since state reaches maxStates.
                if (state < maxStates)
                {
                    state++;
                }
                if (state == maxStates && !triggeredButton)
                {
                    triggeredButton = true;
                    EventDelegate.Execute(onTurboFull);
                }

                sr.spriteName = turbos[state];
                button.normalSprite = turbos[state];
                // Each step, even at full, replays the tween and restarts sparks if they stopped.
                tweener.Play(true);

                if(!sparks.isPlaying)
                {
                	sparks.Play();
                }

                
                
            }
        }
    }

    public void Turbo()
    {
        executingTurbo = true;
        turbosLaunched++;
        EventDelegate.Execute(onTurbo);
        StartCoroutine("EmptyTurboCharger");
        StartCoroutine("Accelerate");
    }

    IEnumerator Accelerate()
    {
        run.Accelerate(true);
        yield return new WaitForSeconds(turboDuration);
        run.Desacelerate(true);
        EventDelegate.Execute(onTurboEmpty);
    }

    /// <summary>
    /// Crashes stay off while the meter drains and for 1 extra second afterwards. Example:
    /// turboDuration 5 and maxStates 10 gives 0.5 s per step.
    /// </summary>
    IEnumerator EmptyTurboCharger()
    {
        panda.enableCrashes = false;
        // state resets at once, so filling after the drain starts from 0 while the sprite still
        // shows the drain.
        state = 0;
        float timeHops = turboDuration / maxStates;
        // The loop runs maxStates + 1 times, so the drain outlasts Accelerate. Example:
        // turboDuration 5 and maxStates 10 give 11 × 0.5 = 5.5 s, plus 1 s, so 6.5 s in total.
        for (int i = maxStates; i >= 0; i--)
        {
            sr.spriteName = turbos[i];
            button.normalSprite = turbos[i];
            yield return new WaitForSeconds(timeHops);
        }
        yield return new WaitForSeconds(1f);
        triggeredButton = false;
        panda.enableCrashes = true;
        executingTurbo = false;
    }

    /// <summary>
    /// The button cannot be pressed while the demo runs.
    /// </summary>
    public void StartShowCase()
    {
        collider.enabled = false;
        button.enabled = false;

        StartCoroutine("ShowCase");
    }

    public void StopShowCase()
    {
        collider.enabled = true;
        button.enabled = true;
        StopCoroutine("ShowCase");
        // Disable deactivates the object. StartCoroutine fails on an inactive object, so Enable
        // must run before Turbo.
        sr.spriteName = turbos[0];
        Disable();
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
    public void Enable()
    {
        gameObject.SetActive(true);
    }

    IEnumerator ShowCase()
    {
        while (true)
        {

            for (int i = 0; i < turbos.Length; i++)
            {
                sr.spriteName = turbos[i];
                tweener.Play(true);
                if (!sparks.isPlaying)
                {
                    sparks.Play();
                }

                // The last sprite is held for 2 s plus the usual 0.07 s.
                if (i == turbos.Length - 1)
                {
                    yield return new WaitForSeconds(2f);
                }
                yield return new WaitForSeconds(0.07f);

                

            }



        }
    }
}
