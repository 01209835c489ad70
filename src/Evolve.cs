/*
 * Plays a short logo evolution. After initialDelay it hides ball, shows this sprite with its
 * rotation tween, and steps through items every 0.18 seconds, pulsing the scale tween when
 * animated is set. After a final 0.1 seconds it stops the scale tween and fires onFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Evolve : MonoBehaviour {
    public bool animated=false;
    public TweenScale scale;
    public GameObject ball;
    public Sprite[] items;
    public List<EventDelegate> onFinish;
    public float initialDelay = 0.3f;

    void Start () {
    
    }

    void Update () {
    
    }
    
    public void EvolveIt () {
        gameObject.SetActive(true);
        StartCoroutine("EvolveLogo");     
    }
    
    IEnumerator EvolveLogo () {
        yield return new WaitForSeconds(initialDelay);
        ball.SetActive(false);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<TweenRotation>().enabled = true;
        foreach(Sprite sprite in items){
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite;
            if(animated){
                scale.enabled = true;
            }
            yield return new WaitForSeconds(0.18f);
        }
        // With an empty items list, the whole sequence lasts initialDelay plus 0.1 seconds.
        yield return new WaitForSeconds(0.1f);
        scale.enabled = false;
        EventDelegate.Execute(onFinish);
    }
}
