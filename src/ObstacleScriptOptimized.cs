/*
 * Obstacle bound to one fixed column, whose appearance probability follows the run speed between
 * two SpeedVsProb rules. Clones spawn at that column's X and fall each frame by the run speed plus
 * the obstacle's own speed. During a 2 s start-up window, obstacles it touches are destroyed and
 * its column rotation is reapplied. Column 0 obstacles are turned -90 degrees.
 */
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;

public class ObstacleScriptOptimized : ItemsScript {

    public SpeedVsProb initialRule;
    public SpeedVsProb finalRule;
    public bool destroyOnCollision;

    public float speed;

    public int column;

    public ObstaclesControllerOptimized _father;

    float speed0;
    float speedF;

    float prob0;
    float probF;

    float rotationZ;

    bool initialDelayEnded;
    // Use this for initialization
    void Start () {
        father = _father;
        speed0 = initialRule.speed;
        speedF = finalRule.speed;
        prob0 = initialRule.probabilityOfAppeareance;
        probF = finalRule.probabilityOfAppeareance;
        probabilityOfAppeareance = prob0;
        initialDelayEnded = false;
        // Computed once, so the column must be set before Start runs.
        rotationZ = (column == 0) ? -90f : 0;
        StartCoroutine("InitialDelay");
    }

    /// <summary>
    /// Applies the column rotation after 0.8 s and closes the overlap-clearing window 1.2 s later.
    /// </summary>
    IEnumerator InitialDelay()
    {
        yield return new WaitForSeconds(0.8f);
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, rotationZ));
        yield return new WaitForSeconds(1.2f);
        initialDelayEnded = true;
    }

    public override void Update () 
    {
        base.Update();
        UpdateProbability();
    }

    void UpdateProbability()
    {
        // Linear in run.speed between the two rules and not clamped outside them.
        float s = (run.speed - speed0) * 100 / (speedF - speed0);
        this.probabilityOfAppeareance = ((s * (probF - prob0)) / 100) + prob0;
    }

    public override void MoveItem()
    {
        // Moves in world space by a fixed amount per frame; for example, a run speed of 0.1 and a
        // speed of 0.05 drop it 0.15 units each frame.
        transform.position = new Vector3(transform.position.x, transform.position.y - (run.speed + speedMultiplier), transform.position.z);
    }


    public override float getRandomX()
    {
        float randomX = obstXPos[column];
        speedMultiplier  = speed;
        return randomX;
    }

    

    public override void CloneItem()
    {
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
       // Only during the start-up window: overlapping obstacles are cleared, and the rotation is
       // restored in case the contact turned it.
       if(c.gameObject.tag == "Obstacle" && destroyOnCollision && !initialDelayEnded)
       {
           Object.Destroy(c.gameObject);
           transform.rotation = Quaternion.Euler(new Vector3(0, 0, rotationZ));
       } 

       if(c.gameObject.tag == "Borders" && destroyOnCollision)
       {
           Object.Destroy(this.gameObject);
       } 
           
    }

    private void FixObstacleRotations(GameObject newItem)
    {
        if(column == 0)
            newItem.transform.rotation = Quaternion.Euler(new Vector3(0,0,-90));
    }

    public override void SetSprite(Sprite sp)
    {
        sr.sprite = sp;
    }
    
}
