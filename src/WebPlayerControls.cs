using UnityEngine;

/// <summary>
/// Holds scene references only. The class has no behaviour of its own.
/// </summary>
public class WebPlayerControls : MonoBehaviour {

    public GameObject buyer;

    public TurboTriggerer turbo;
    public RunningEffect restarter;

	// Update is called once per frame
	void Update () {

	}
}
