/*
 * Launches obstacles while the run lasts: every itemOnScreenInSeconds it draws a number in [0, 1]
 * and clones the first item when the draw falls within that item's current probability.
 */
using UnityEngine;
using System.Collections;

public class ObstaclesController : ItemsController {

    public override IEnumerator ItemLauncher()
    {
        while (!run.isGameOver())
        {
            float sorteo = Random.Range(0f, 1f);
            if (sorteo <= items[0].probabilityOfAppeareance)
            {
                items[0].CloneItem();
            }
            yield return new WaitForSeconds(itemOnScreenInSeconds);
        }

    }
	
}
