/*
 * Initialize starts the speed-stripe tweens through the UIPlayTween list. GameOver removes finish
 * callbacks from, and disables, every TweenTransform on top and bottom. Awake caches those tweens
 * so that GameOver needs no lookup.
 */
using UnityEngine;

public class StripesController : MonoBehaviour {

    public RunningEffect run;
    public UIPlayTween[] initializer;
    public float minDurationOfTween;
    public float maxDurationOfTween;
    private float minSpeed;
    private float maxSpeed;
    public GameObject top;
    public GameObject bottom;

    TweenTransform[] twTop;
    TweenTransform[] twBottom;

    void Awake () {
        twTop = top.GetComponents<TweenTransform>();
        twBottom = bottom.GetComponents<TweenTransform>();
    }

    void Start () {
        minSpeed = Motorcycle.getInitialSpeed();
        maxSpeed = Motorcycle.maxSpeed;
    }

    public void Initialize () {
        foreach(UIPlayTween tw in initializer){
            // Play(true) runs each tween forward.
            tw.Play(true);
        }
    }

    void Update () {
        
    }    

    public void GameOver () {
        foreach(TweenTransform tw in twTop){
            tw.RemoveOnFinished(new EventDelegate());
            tw.enabled = false;
        }

        foreach(TweenTransform tw in twBottom){
            tw.RemoveOnFinished(new EventDelegate());
            tw.enabled=false;
        }
    }
}
