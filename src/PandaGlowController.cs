using UnityEngine;
using System.Collections;

public class PandaGlowController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Enable()
    {
        gameObject.SetActive(true);
    }


    /// <summary>
    /// Stops emitting first so the live particles can fade for 5 s before the object turns off.
    /// </summary>
    public void Disable()
    {
        StartCoroutine(DisableWithDelay(5f));
    }

    IEnumerator DisableWithDelay(float delay)
    {
        particleSystem.Stop();
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }

}
