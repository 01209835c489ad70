/*
 * Spawns items or obstacles on a timer and counts them for end-of-game stats. Start allots one
 * counter per entry in items, after trimming an Item controller to its first two entries in
 * landscape. InitializeItems starts ItemLauncher, which each period gives every entry a random
 * chance to clone until the run is over. GameOver copies the first two counters and picturesTaken
 * into StateManagerJS.
 */
using UnityEngine;
using System.Collections;

public class ItemsController : MonoBehaviour {
	public ItemType type;
	public RunningEffect run;
	public float itemOnScreenInSeconds;
	public ItemsScript[] items;
	public bool initialized = false;
	protected int[] itemLauncherCounter; 
	protected int numObstaclesLaunched;
	protected int picturesTaken;
	string scrOrient;

	void Awake(){
		// Read in Awake so Start, which runs later, already has the orientation.
		scrOrient = PlayerPrefs.GetString ("ks_orientation", "Portrait");
	}
	
	public virtual void Start(){
		initialized = false;
		picturesTaken = 0;
		numObstaclesLaunched = 0;
		if (scrOrient == "Landscape") {
			if (type == ItemType.Item) {
				ItemsScript[] referenceArray = new ItemsScript[2];
				referenceArray[0] = items[0];
				referenceArray[1] = items[1];
				items = referenceArray;
			}
		}
		itemLauncherCounter = new int[items.Length];

	}
	
	void Update() {
		
	}
	
	public void InitializeItems() {
		initialized = true;
		StartCoroutine("ItemLauncher");
	}
	
	public void StopItems() {
		initialized = true;
		StopCoroutine("ItemLauncher");
	}
	
	public virtual IEnumerator ItemLauncher() {
		while (!run.isGameOver()) {
			int i=0;
			foreach (ItemsScript item in items) {
				// A float Random.Range can return 1.0, so a probability of 1 always spawns and 0
				// spawns only on an exact 0.0 draw.
				float sorteo = Random.Range(0.0f,1.0f);
				if (sorteo <= item.probabilityOfAppeareance) {
					itemLauncherCounter[i]++;
					item.CloneItem();
				}
				i++;
			}
			yield return new WaitForSeconds(itemOnScreenInSeconds);
		}
	}

	public enum ItemType {
		Item,
		Obstacle
	};


	public virtual void FlashTaken(){
		picturesTaken++;
	}

	public virtual void GameOver(){
		StateManagerJS.totalCoinsLaunched=itemLauncherCounter[0];
		StateManagerJS.totalFlashesLaunched=itemLauncherCounter[1];
		StateManagerJS.picturesTaken=picturesTaken;
	}


}
