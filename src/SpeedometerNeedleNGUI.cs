using UnityEngine;

public class SpeedometerNeedleNGUI : MonoBehaviour {

	/// <summary>
	/// Start and Update are empty, so the component does nothing at runtime.
	/// </summary>
	void Start () {
    
    }
    
    void Update () {
    
    }
}
