/*
 * Spawns and moves falling items in a column-based scene. A template object calls CloneItem to
 * place a copy at a random x, and only the copies move down each frame by the shared run speed
 * times speedMultiplier until game over. Touching the Player runs the actions list, and touching
 * Borders destroys the item.
 */
using UnityEngine;

public class ItemsScript : MonoBehaviour 
{
	public RunningEffect run;
	public bool isInstance;
	public bool rowLocated;
	public float speedMultiplier;
	public float probabilityOfAppeareance;
	public ItemsController father;
	public Vector3 initialPosition;


	[HideInInspector]
	public float [] obstXPos;
	[HideInInspector] 
	public SpriteRenderer sr;

	public System.Collections.Generic.List<EventDelegate> actions;

	void Awake()
	{
		setUpXPositions();
		sr= this.gameObject.GetComponent<SpriteRenderer> ();
	}


	// Update is called once per frame
	public virtual void Update () 
	{
		// The template keeps isInstance false, so it never moves and only spawns copies.
		if (father.initialized && isInstance && !(run.isGameOver() ) )
		{
			MoveItem();
		}
	}
	public virtual void MoveItem()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y-run.speed*speedMultiplier, transform.position.z );
	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.gameObject.tag == "Player")
		{
			EventDelegate.Execute(actions);
		}
		if(c.gameObject.tag == "Borders")
		{
			Destroy(this.gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D c)
	{
		if(c.gameObject.tag=="Player")
		{
			EventDelegate.Execute(actions);
		}
		if(c.gameObject.tag == "Borders")
		{
			Destroy(this.gameObject);
		}
	}

	void setUpXPositions()
	{
		obstXPos= new float[run.getColumns()];
		// The columns split the screen width into columns-1 equal gaps; for example, 5 columns
		// over width 10 gives a step of 2.5.
		float distBetween =(RunningEffect.getScreenWidthUnits())/(run.getColumns()-1);
		obstXPos[0] = -(RunningEffect.getScreenHalfWidthUnits()); 
		for(int i = 1; i<run.getColumns();i++)
		{
			float curr= obstXPos[i-1];
			obstXPos[i]= curr+distBetween;
		}
	}

	public virtual float getRandomX()
	{
		float x=0;
		if(rowLocated)
		{
			// The integer Random.Range excludes its upper bound, so the index is always a valid
			// column.
			int i =Random.Range(0,run.getColumns());
			x =obstXPos[i];
		}
		else
		{
			x =Random.Range(-(RunningEffect.getScreenHalfWidthUnits()), RunningEffect.getScreenHalfWidthUnits());
		}
		return x;
	}

	public virtual void CloneItem()
	{
		Vector3 initialPos = new Vector3(getRandomX(),initialPosition.y,gameObject.transform.position.z);
		GameObject clone = (GameObject)Instantiate(this.gameObject,initialPos,Quaternion.identity);
		// Instantiate copies the template's isInstance value of false, so it is set to true here
		// to make the clone move.
		clone.GetComponent<ItemsScript>().isInstance = true;
		clone.transform.parent =this.gameObject.transform.parent;
	}

	public virtual void SetSprite(Sprite sp)
	{

	}
}
