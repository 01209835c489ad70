/*
 * Spawns obstacles whose chance of appearing rises or falls with the run's speed, interpolated
 * between two SpeedVsProb rules. Each clone is placed either in a random column or at a random X
 * across the screen. The chosen column sets the clone's speed multiplier, rotation and the sprite,
 * scale and collider copied from one of the template objects. With destroyOnCollision set, an
 * obstacle removes other obstacles it hits and removes itself on reaching the borders.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class ObstacleScript : ItemsScript {

    public SpeedVsProb initialRule;
    public SpeedVsProb finalRule;
    public bool destroyOnCollision;

    public GameObject[] obstaclesObjects;
    public float[] speeds;

    int randomColumn;

    float speed0;
    float speedF;

    float prob0;
    float probF;


    // Use this for initialization
    void Start () {
        speed0 = initialRule.speed;
        speedF = finalRule.speed;
        prob0 = initialRule.probabilityOfAppeareance;
        probF = finalRule.probabilityOfAppeareance;
        probabilityOfAppeareance = prob0;
    }
	
	public override void Update () 
    {
        base.Update();
        UpdateProbability();
    }

    void UpdateProbability()
    {
        // Linear in run.speed and not clamped: with rule speeds 2 and 6, probabilities 0.1 and 0.5
        // and a run speed of 4, s is 50 and the probability is 0.3. Speeds outside the two rules
        // give probabilities beyond them.
        float s = (run.speed - speed0) * 100 / (speedF - speed0);
        this.probabilityOfAppeareance = ((s * (probF - prob0)) / 100) + prob0;
    }

    public override void MoveItem()
    {
        run.runningEffect2(gameObject, speedMultiplier);
    }


    public override float getRandomX()
    {
        float randomX = 0;
        // In free placement the column stays 0, so that clone still gets speeds[0] and the column
        // 0 rotation and look.
        randomColumn = 0;

        if (rowLocated == true ){
            randomColumn = Random.Range(0, run.getColumns());
            randomX = obstXPos[randomColumn];
        }else{
            randomX = Random.Range((-RunningEffect.getScreenHalfWidthUnits()), RunningEffect.getScreenHalfWidthUnits());
        }
        SetVelocities(randomColumn);
        return randomX;
    }

    void SetVelocities(int randomColumn)
    {

        // Column values outside 0 to 4 leave speedMultiplier as it was.
        switch(randomColumn)
        {
            case 0:
                speedMultiplier = speeds[0];
                break;
            case 1:
                speedMultiplier = speeds[1];
                break;
            case 2:
                speedMultiplier = speeds[2];
                break; 
            case 3:
                speedMultiplier = speeds[3];
                break;
            case 4:
                speedMultiplier = speeds[4];
                break;
        }
      
    }

    /// <summary>
    /// The trail is switched on only when the template has a TrailRenderer, so every clone needs
    /// its own TrailRenderer component either way.
    /// </summary>
    void CloneAttributes(GameObject to, int from)
    {
        to.GetComponent<SpriteRenderer>().sprite = obstaclesObjects[from].GetComponent<SpriteRenderer>().sprite;
        to.GetComponent<Transform>().localScale = obstaclesObjects[from].GetComponent<Transform>().localScale;
        to.GetComponent<PolygonCollider2D>().points = obstaclesObjects[from].GetComponent<PolygonCollider2D>().points;
        TrailRenderer tRender = obstaclesObjects[from].GetComponent<TrailRenderer>();
        if(tRender != null)
        {
            to.GetComponent<TrailRenderer>().enabled = true;
        }else{
            to.GetComponent<TrailRenderer>().enabled = false;
        }
        
    }

    public override void CloneItem()
    {
        // getRandomX must run first because it sets randomColumn and speedMultiplier for this
        // spawn.
        Vector3 newPosition = new Vector3(getRandomX(), initialPosition.y, initialPosition.z);
        GameObject newItem = (GameObject)Instantiate(this.gameObject, newPosition, Quaternion.identity);
        newItem.GetComponent<ItemsScript>().isInstance = true;
        newItem.transform.parent = this.gameObject.transform.parent;
        FixObstacleRotations(newItem);
    }

    public void GameOver()
    {
        speedMultiplier = 0;
    }

    void OnCollisionEnter2D(Collision2D c)
    {
       // Both checks require destroyOnCollision; without it, collisions remove nothing.
       if(c.gameObject.tag == "Obstacle" && destroyOnCollision)
       {
           Object.Destroy(c.gameObject);
       } 

       if(c.gameObject.tag == "Borders" && destroyOnCollision)
       {
           Object.Destroy(this.gameObject);
       } 
           
    }

    private void FixObstacleRotations(GameObject newItem)
    {
        // Column 0 is turned -90 degrees and uses template 0, column 1 uses template 1, and
        // columns 2 to 4 all share template 2.
        switch(randomColumn)
        {
            case 0:
                newItem.transform.rotation = Quaternion.Euler(new Vector3(0,0,-90));
                CloneAttributes(newItem, 0);
                break;
            case 1:
                CloneAttributes(newItem, 1);
                break;    
            case 2:
                CloneAttributes(newItem, 2);
                break; 
            case 3:
                CloneAttributes(newItem, 2);
                break;
            case 4:
                CloneAttributes(newItem, 2);
                break;
               
        }
      
    }
    
}
