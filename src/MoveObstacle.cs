/*
 * Moves obstacles along fixed column lanes and removes them past vertical limits. A template
 * launched through InitializeMovement clones itself maxObstacles times below its yPos, and each
 * clone is marked isInstance and has movement enabled. Each frame, an enabled obstacle is applied
 * to RunningEffect, shifted by its own speed, snapped to its column's x and checked against the ±8
 * local-y limits, where the controller is told and the object destroyed. A 0.1 s coroutine tracks
 * whether it moves up or down, and a 2 s immunity after Start blocks removal.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveObstacle : MonoBehaviour {
	public RunningEffect run;
	public ObstacleController controller;

	//Particular for each obstacle
	public int column;
	/// <summary>
	/// True for the first 2 s after Start; while it is set, validatePositions never removes the
	/// object.
	/// </summary>
	public bool immunity;
	public float obstSpeed;
	public float distance;
	public bool isInstance;
	public int maxObstacles;

	private float maxYValue;
	private float deltaY0;
	private float deltaYF;
	public bool upwards;
	private int cont;
	
	/// <summary>
	/// wrongway is set in Start when obstSpeed is below -0.1; such obstacles ignore the obstacle
	/// speed multiplier.
	/// </summary>
	private bool collision , wrongway;
	private float totalSpeed;
	private bool movementEnabled;
	private UnityScript.Lang.Array obstXPos;
	
	private int counter;
	private float yPos;
	/// <summary>
	/// Counts frames, not seconds: Update adds 1 each frame whether or not the obstacle moves.
	/// Collisions compare it to decide which obstacle is older.
	/// </summary>
	private float lifeTime;
	/// <summary>
	/// Transform of the template that spawned this clone; moveObstacle reads its rotation each
	/// frame, so it must be set before movement is enabled.
	/// </summary>
	private Transform initialTr;

	public MoveObstacle()
	{
		this.maxYValue = 8f;
		this.immunity = true;
	}
	
    public virtual IEnumerator Start() {
		this.immunity = true;
		this.collision = false;
		this.lifeTime = 0f;
		
		// Slightly negative speeds down to -0.1 still count as the normal direction.
		if (this.obstSpeed < -0.1f) 
		{
			this.wrongway = true;
			}
		this.run = (RunningEffect)Camera.main.GetComponent(typeof(RunningEffect));
		this.setUpXPositions();
		// Direction tracking runs for the whole life of the object, starting before immunity ends.
		StartCoroutine("DetectDirection");
		yield return new WaitForSeconds(2f);
       	this.immunity = false;
   	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if(RunningEffect.isGameRunning() && this.movementEnabled && !run.isGameOver())
		{
			this.moveObstacle();
		}
		this.lifeTime++;
	}
	
	public virtual int InitializeMovement()
	{
		// Only the template launches, since InstantiateObstacle marks every clone as an instance;
		// the returned counter is the number of clones this object has made so far.
		if(!this.isInstance)
		{
			StartCoroutine("ObstacleLauncher");
		}
		return this.counter;
	}
	
	public virtual void ObstacleLauncher()
	{
		// Columns are indexed from 0, so a column at or beyond run.getColumns() spawns nothing.
		if(column < run.getColumns()) 
		{
			this.CreateInitialObstacles();
		}
	}
	
    public virtual void CreateInitialObstacles() 
	{
		// Clones start one distance below yPos and are spaced by distance: yPos 0, distance 3 and
		// maxObstacles 3 give -3, -6 and -9.
		float positionThometr= this.yPos;
		for(int counterIni = 0; counterIni < maxObstacles; counterIni++) 
		{
			positionThometr -= distance;
			InstantiateObstacle(positionThometr);
			counter++;
		}   
	}	
	
	public virtual void InstantiateObstacle(float location) {
		GameObject newObstacle = null;
		// Instantiate copies this object at the column's x and depth -0.3; the setters below then
		// override the copy's fields to make it a moving instance.
		newObstacle = (GameObject)Instantiate(this.gameObject, new Vector3(System.Convert.ToSingle(this.obstXPos[this.column]), location, -0.3f), Quaternion.identity);
		
		((MoveObstacle)newObstacle.GetComponent(typeof(MoveObstacle))).SetInitialTransform(this.gameObject.transform);
		newObstacle.transform.rotation = this.gameObject.transform.rotation;
		// Clones share the template's parent, so their localPosition, which the ±8 limits use, is
		// measured in the same space.
		newObstacle.transform.parent = this.gameObject.transform.parent.transform;
		((MoveObstacle)newObstacle.GetComponent(typeof(MoveObstacle))).isInstance = true;
		((MoveObstacle)newObstacle.GetComponent(typeof(MoveObstacle))).SetYPosition(location);
		((MoveObstacle)newObstacle.GetComponent(typeof(MoveObstacle))).column = this.column;
		((MoveObstacle)newObstacle.GetComponent(typeof(MoveObstacle))).enableMovement();
	}
	
	public virtual void SetInitialTransform(Transform tr)
	{
		this.initialTr = tr;
	}
	
	public virtual void enableMovement() 
	{
		this.movementEnabled = true;
	}
	
	public virtual void GetYPosition(){}
	
	public virtual void SetYPosition(float newPosition) 
	{
		this.yPos = newPosition;
	}
	
	public virtual IEnumerator DetectDirection()
	{
		do
		{
		this.deltaY0 = this.transform.localPosition.y;
		yield return new WaitForSeconds(.1f);
		this.deltaYF = this.transform.localPosition.y;
		// Compares local y 0.1 s apart; no change counts as upwards.
		if(this.deltaY0 > this.deltaYF)
			this.upwards = false; else
			this.upwards = true;//Objeto Viene hacia arriba
		} while(true);
	}
	
	public virtual void moveObstacle() 
	{
		// runningEffect is applied with multiplier 1.5, and its negated return value starts this
		// frame's totalSpeed.
		this.totalSpeed = -this.run.runningEffect(this.gameObject, 1.5f);
		
		int speedMultiplier = 1;
		
		// The multiplier is cast to int, dropping its fraction: 2.5 becomes 2, so an obstSpeed of
		// 0.1 moves 0.2 per frame.
		if(!this.wrongway) 
			speedMultiplier = (int)this.run.getObstacleSpeedMultiplier();
			
		float speed = this.obstSpeed * speedMultiplier;
		float newPosY = this.transform.position.y + speed;
		
		Vector3 temp = this.transform.position;
		temp.y = newPosY;
		this.transform.position = temp;
		
		// x is reset to the column position every frame, so any sideways shift lasts at most one
		// frame.
		var columnX = this.obstXPos[this.column];		temp = this.transform.position;
		temp.x = System.Convert.ToSingle(columnX);
		this.transform.position = temp;
		
		// Only the quaternion's z component is copied, not an Euler angle; the other components
		// stay from the current rotation.
		var initialRotationZ = this.initialTr.rotation.z;		Quaternion rotation = this.transform.rotation;
		rotation.z = initialRotationZ;
		this.transform.rotation = rotation;
		
		this.totalSpeed = this.totalSpeed + speed;
		this.validatePositions(this.totalSpeed);
	}
	
	public virtual void validatePositions(float totalSpeed)
	{
		// Removal needs the object past the limit in its direction of travel and immunity over,
		// and the controller learns which edge before the object is destroyed. At local y 9, an
		// object moving up is removed at the top; one moving down is not.
		if(this.transform.localPosition.y > this.maxYValue && upwards && !this.immunity)
		{
			this.controller.DecreaseObstacleCounter(this.column, "top", this.gameObject);
			Destroy(gameObject);
		}
		
		if(this.transform.localPosition.y < -this.maxYValue  && !upwards && !this.immunity)
		{
			
			this.controller.DecreaseObstacleCounter(this.column, "bottom", this.gameObject);
			Destroy(gameObject);
		}
	}
	
	public virtual float GetMinPosition() 
	{
		// The limits mirror maxYValue, which the constructor sets to 8.
		return -this.maxYValue;
	}
	
	public virtual float GetMaxPosition() 
	{
		return this.maxYValue;
	}
	
	public virtual float GetObjPosition() 
	{
		return this.transform.localPosition.y;
	}
	
	public virtual float getTotalSpeed() 
	{
		return this.totalSpeed;
	}
	
	public virtual float getSpeed() 
	{
		return this.obstSpeed;
	}
	
	public virtual void SetObstSpeed(float newSpeed)
	{
		this.obstSpeed = newSpeed;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "Obstacle") 
		{
			Debug.Log("Chocaron dos enemigos en TRIGGER");
		}
		
	}
	
	public virtual void OnCollisionEnter2D(Collision2D other) 
	{
		if(other.gameObject.tag == "Obstacle") 
		{
			Debug.Log("Chocaron dos enemigos en OnCollisionEnter2D");
			// Both obstacles get this call: the older one pushes the younger `distance` up, which
			// separates stacked obstacles; of two of the same age, the one with the higher id moves.
			if(((MoveObstacle)this.gameObject.GetComponent(typeof(MoveObstacle))).getLifeTime() > ((MoveObstacle)other.gameObject.GetComponent(typeof(MoveObstacle))).getLifeTime() ) 
			{
				float pos = other.gameObject.transform.position.y + this.distance;
				Vector3 tempPos = other.gameObject.transform.position;
				tempPos.y = pos;
				other.gameObject.transform.position = tempPos;
			} 
			else if(getLifeTime() == ((MoveObstacle)other.gameObject.GetComponent(typeof(MoveObstacle))).getLifeTime() && gameObject.GetInstanceID() > other.gameObject.GetInstanceID())
			{
				float pos = this.gameObject.transform.position.y + this.distance;
				Vector3 tempPos = this.gameObject.transform.position;
				tempPos.y = pos;
				this.gameObject.transform.position = tempPos;
			}
		}
		
	}
    
	
	/// <summary>
	/// Same spacing as the scenery columns: positions run from the left screen edge in equal steps
	/// of width/(columns - 1).
	/// </summary>
	public virtual void setUpXPositions() 
	{
		obstXPos = new UnityScript.Lang.Array();
		
		float range = RunningEffect.getScreenWidthUnits()/(run.getColumns() - 1);
		obstXPos.Push(-RunningEffect.getScreenHalfWidthUnits());
		for(int positionsCounter = 1; positionsCounter < this.run.getColumns(); positionsCounter++) {
			float newPos = System.Convert.ToSingle(obstXPos[positionsCounter-1]) + range;
			this.obstXPos[positionsCounter] = newPos;
		}
	}
	
	public virtual void collided(bool colid) 
	{
		// Only sets the flag that isColliding reads; Start resets it to false.
		this.collision = colid;
	}
	
	public virtual float getLifeTime() 
	{
		return this.lifeTime;
	}
	
	public virtual bool isColliding() 
	{
		return this.collision;
	}
	
	public virtual void Main(){}
}
