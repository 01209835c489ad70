/*
 * Enable activates this object, deactivates code, and fires afterEnable after delayBetweenObjects
 * seconds. The position tween runs from the start only when triggeredWithTime is set; otherwise
 * MoveTowardsCamera starts it.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
public class Enabler : MonoBehaviour {
    public GameObject code;
    public TweenPosition position;  
    public List<EventDelegate> afterEnable;
    public float delayBetweenObjects = 0.3f;

    public bool triggeredWithTime = true;

    void Start () {
        position.enabled = triggeredWithTime;
    }

    void Update () {
    
    }

    public void Enable(){
        gameObject.SetActive(true);
        code.SetActive(false);
        StartCoroutine("Hider");
    }
    
    IEnumerator Hider () {
        yield return new WaitForSeconds(delayBetweenObjects);
        EventDelegate.Execute(afterEnable);
    }

    public void MoveTowardsCamera(){
        position.enabled = true;  
    }
}
