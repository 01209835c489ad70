/*
 * Launches obstacles for the optimized per-column items, with one item per column. Each tick picks
 * a random column and clones its item when a draw falls within that item's probability, counting
 * every launch for the game-over stats. Scripted waves are also available: a staggered sweep
 * across all five columns, and a steady stream in column 2 that runs until it is stopped.
 */
using UnityEngine;
using System.Collections;

public class ObstaclesControllerOptimized : ItemsController {

    public override IEnumerator ItemLauncher()
    {

        while (!run.isGameOver())
        {
            float sorteo = Random.Range(0f, 1f);

            // The integer Random.Range excludes its upper bound, so the index covers columns 0 to
            // getColumns() - 1.
            int index = Random.Range(0, run.getColumns());
            if (sorteo <= items[index].probabilityOfAppeareance)
            {
                numObstaclesLaunched++;
                items[index].CloneItem();
            }
            yield return new WaitForSeconds(itemOnScreenInSeconds);
        }

    }

    public override void GameOver()
    {
        StateManagerJS.totalObstaclesEvaded = numObstaclesLaunched;
    }

    public void SetObstacleISprite(Sprite sp)
    {
        items[0].SetSprite(sp);
    }

    public void SetObstacleS0Sprite(Sprite sp)
    {
        items[1].SetSprite(sp);
    }

    public void SetObstacleS1Sprite(Sprite sp)
    {
        // Items 2, 3 and 4 share one sprite.
        items[2].SetSprite(sp);
        items[3].SetSprite(sp);
        items[4].SetSprite(sp);
    }

    public void SendWave()
    {
        initialized = true;
        StartCoroutine("DeadRow");
    }

    public void SendVerticalWave()
    {
        initialized = true;
        StartCoroutine("BoostColumn");
    }

    public void StopVerticalWave()
    {
        initialized = true;
        // The stream is started by name, so it can be stopped by name here.
        StopCoroutine("BoostColumn");
    }

    IEnumerator BoostColumn()
    {
        while(true)
        {
            items[2].CloneItem();
            yield return new WaitForSeconds(0.6f);
        }
        
    }


    /// <summary>
    /// Clones columns 1, 2, 3, 4 and then 0, spread over about 1.8 s.
    /// </summary>
    IEnumerator DeadRow()
    {
        items[1].CloneItem();
        yield return new WaitForSeconds(0.55f);
        items[2].CloneItem();
        yield return new WaitForSeconds(0.35f);
        items[3].CloneItem();
        yield return new WaitForSeconds(0.25f);
        items[4].CloneItem();
        yield return new WaitForSeconds(0.65f);
        items[0].CloneItem();
    }
	
}
