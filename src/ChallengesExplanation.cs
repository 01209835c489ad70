/*
 * Starts and stops the pulsing scale tweens on the challenge icons; Disable also resets every
 * listed transform to unit scale, so no icon is left frozen mid-pulse.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChallengesExplanation : MonoBehaviour {

    public List<Transform> iconsT;
    public List<TweenScale> icons;
    
    public void Enable () {
        foreach(TweenScale item in icons){
            item.enabled = true;
        }
    }

    public void Disable () {
        foreach(TweenScale item in icons){
            item.enabled = false;
        }

        foreach(Transform item in iconsT){
            item.localScale = new Vector3(1.0f,1.0f,1.0f);
        }
    }
}
