using UnityEngine;

public class SparkScript : MonoBehaviour {

    bool isInstance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Only clones flagged with isAnInstance are destroyed, once their particles have finished.
        // The unflagged template stays in the scene to be cloned again.
        if (!particleSystem.IsAlive() && isInstance)
        {
            Destroy(gameObject);
        }
	}

    public void isAnInstance(bool bol)
    {
        isInstance = bol;
    }
}
