/*
 * On each collision with an object tagged "Obstacle", counts a rub, spawns a half-scale spark at
 * every contact point under the parent of the spark template, pushes the obstacle and runs the
 * onRubChange delegates. GameOver copies the count into StateManagerJS.rubCounts.
 */
using UnityEngine;
using System.Collections.Generic;

public class RubController : MonoBehaviour {

	public GameObject sparks;
    public float magnitude;
    private Collider2D[] colliders;

    [HideInInspector]
    public int rubCounter;
	
	public List<EventDelegate> onRubChange;

    // Use this for initialization
    void Start () {
        colliders = gameObject.GetComponents<Collider2D>();
        rubCounter = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Obstacle")
        {
            rubCounter++;
             
            Vector2 forcePoint;
            forcePoint = new Vector2();
            foreach (ContactPoint2D p in collision.contacts)
            {
                GameObject spk = (GameObject)Instantiate(sparks, new Vector3(p.point.x, p.point.y, sparks.transform.position.z), Quaternion.identity);
                spk.GetComponent<SparkScript>().isAnInstance(true);
                spk.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				spk.transform.parent = sparks.transform.parent;
                // The last contact point in the loop is where the force is applied.
                forcePoint = new Vector2(p.point.x, p.point.y);
            }

            Vector2 objectpos = collision.transform.position;
            Vector2 character = transform.position;

            // The force scales the vector from this object to the obstacle by magnitude.
            Vector2 vel =  magnitude* (objectpos - character);

            // A 180° turn about the x axis flips the y component, so (2, 3) becomes (2, -3).
            Vector3 newdirection = Quaternion.AngleAxis(180, new Vector3(1, 0, 0)) * new Vector3(vel.x, vel.y, 0);

            collision.gameObject.rigidbody2D.AddForceAtPosition(new Vector2(newdirection.x, newdirection.y), forcePoint);
			EventDelegate.Execute(onRubChange);
        }
    }

    public void GameOver()
    {
        StateManagerJS.rubCounts = rubCounter;
    }
}
