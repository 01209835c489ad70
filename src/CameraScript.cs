/*
 * Drives the camera's zoom effects, which run only when the saved "ks_orientation" setting is
 * "Portrait", the default when none is stored. A zoom plays the ortho tween forward, holds for a
 * base time plus any extension that repeated ZoomOut calls added, then plays it back unless the
 * run has ended. zoomRunning and addedDuration are the state shared between the public triggers
 * and that coroutine.
 */
using UnityEngine;
using System.Collections;

public class CameraScript : MonoBehaviour {
    public RunningEffect run;
    public TweenRotation rotation;
    public float zoomOut;
    public float normalZoom;
    public UIPlayTween flash;
    public UIPlayTween ortho;
    public PandaScript2 panda;
    string scrOrient;

    bool zoomRunning;
    float addedDuration; 

	void Start () {
        addedDuration = 0f;
        scrOrient = PlayerPrefs.GetString("ks_orientation", "Portrait");
        if(scrOrient == "Portrait"){
            rotation.duration = 5;
        }
	}

    public void ZoomOut()
    {
        if (scrOrient == "Portrait")
        {
             // A call during a running zoom adds 10 s to the hold instead of starting a second
             // coroutine.
             if(zoomRunning)
            {
                addedDuration += 10;
            }else{
                addedDuration = 0f;
                 StartCoroutine(ZoomAnimation(zoomOut, 10f));
            }
           
        }
    }
    

    public void Flash()
    {
        flash.Play(true);
    }

    public void ZoomOutAndTurn()
    {
        if (scrOrient == "Portrait")
        {
            StartCoroutine(ZoomAnimation(zoomOut, 4.5f));
        }
    }

    IEnumerator ZoomAnimation(float to, float duration)
    {
        zoomRunning = true;
        ortho.Play(true);
        yield return new WaitForSeconds(duration);
        // addedDuration is read only when the first wait ends, so extensions requested during this
        // second wait do not lengthen it.
        yield return new WaitForSeconds(addedDuration);
        if (!run.isGameOver())
        {
            ortho.Play(false);
        }       
        zoomRunning = false;
        addedDuration = 0f; 
    }

    /// <summary>
    /// Steps the main camera's orthographic size by 0.05 every 0.01 s toward zoomOut or normalZoom,
    /// then snaps to the target; for example, going from 5 to 6 takes 20 steps.
    /// </summary>
    IEnumerator PlayOrtho(bool direction)
    {
        if(direction)
        {
            while(Camera.main.orthographicSize < zoomOut)
            {
                Camera.main.orthographicSize += 0.05f;
                yield return new WaitForSeconds(0.01f);
            }
            Camera.main.orthographicSize = zoomOut;
        }else{
            while (Camera.main.orthographicSize > normalZoom)
            {
                Camera.main.orthographicSize -= 0.05f;
                yield return new WaitForSeconds(0.01f);
            }
            Camera.main.orthographicSize = normalZoom;
        }
        
       
    }
	
}
