/*
 * Start and Update are empty, so the component does nothing at runtime.
 */
using UnityEngine;

public class SpeedometerNGUI : MonoBehaviour {

	void Start () {
	    
    }
    
    void Update () {
    
    }
}
