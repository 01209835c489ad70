using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cones : MonoBehaviour {

    public TweenPosition left;
    public TweenPosition right;

    public NewRunningEffect run = new NewRunningEffect();
    public float deltaPositionDivider = 105;
    public float deltaTime = 0.001f;



	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void DeleteObject()
    {
        StartCoroutine("DestroyWithDelay");
    }

    /// <summary>
    /// Keeps the object moving with the run for about 0.05 s, counted in frame time, then restores
    /// the side tweens and destroys it.
    /// </summary>
    IEnumerator DestroyWithDelay()
    {
        float timeElapsed = 0f;
        float initialPosition = gameObject.transform.localPosition.y;
        while (timeElapsed < 0.05f)
        {

            initialPosition = gameObject.transform.localPosition.y;
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, initialPosition - (run.GetSpeed() / deltaPositionDivider), gameObject.transform.localPosition.z);
            timeElapsed += Time.deltaTime;
            yield return new WaitForSeconds(deltaTime);
        }

        FixPositionsOfSides();
        Destroy(gameObject);
    }

    void FixPositionsOfSides()
    {
        left.enabled = true;
        right.enabled = true;
    }
    
}
