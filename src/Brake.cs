/*
 * Reads the accelerometer every frame and tells the panda to brake while the z tilt stays above
 * the reading taken at Start plus deltaTilt.
 */
using UnityEngine;
using System.Collections.Generic;

public class Brake : MonoBehaviour {

    public PandaScript2 panda;
    public List<EventDelegate> onBrake;

    float initialTilt;
    public float deltaTilt = 0.2f;

	// Use this for initialization
	void Start () {
        initialTilt = Input.acceleration.z;
	}
	
	// Update is called once per frame
	void Update () {
	   DetectTiltEvent();	
	}

    void DetectTiltEvent()
    {
        float actualTilt = Input.acceleration.z;
        // With a baseline of 0.1 and the default margin of 0.2, braking turns on only above 0.3.
        if(actualTilt > initialTilt + deltaTilt)
        {
            panda.Braking(true);
        }else{
            panda.Braking(false);
        }
        
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
