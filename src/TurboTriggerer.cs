/*
 * Controls the turbo button: enabling starts its pulsing tweens, label tween and optional glow,
 * and disabling stops them. A click fires onClick only when the GUI reports a charged turbo, and
 * clears that flag. At game over the button is disabled and the number of turbos launched is
 * stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurboTriggerer : MonoBehaviour {

    public TurboCharger turbo;
    public TweenScale scale; 
    public bool enableGlow;
    public ParticleSystem glow;
    public TurboChargerGUI turboGUI;
    public TweenTransform tweener;
    public UIPlayTween boostLabel;

    public List<EventDelegate> onClick;

	public void GameOver()
    {
        DisableButton();
        StateManagerJS.boostsLaunched = turbo.turbosLaunched;
    }

    public void EnableButton()
    {
        scale.enabled = true;
        boostLabel.Play(true);
        transform.localScale = new Vector3(1,1,1);

        tweener.enabled = true;

        if(enableGlow)
        {
            glow.Play();
        }
        
    }

    public void DisableButton()
    {
        scale.enabled = false;
        tweener.enabled = false;
        // Resets the scale so the button does not stay at whatever size the stopped tween left it.
        transform.localScale = new Vector3(1, 1, 1);
        if (enableGlow)
        {
            glow.Stop();
        }
    }

    public void SetActiveFalse()
    {
        gameObject.SetActive(false);
    }

    public void OnClick () {
	    // Clearing the flag lets one charge trigger onClick only once.
	    if(turboGUI.triggeredButton)
        {
            turboGUI.triggeredButton = false;
            EventDelegate.Execute(onClick);
        }
	}
}
