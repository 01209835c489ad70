/*
 * Scrolls the scenery. After a short delay, Start spawns trees and coins, computes evenly spaced
 * column x positions and places separators between neighbouring columns. Then, each frame, Update
 * moves every spawned object through the camera's RunningEffect until StopScript sets stop.
 * startEnded keeps Update idle until Start has built the lists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Environment : MonoBehaviour {
	private int nRoadElem;
	private RunningEffect run;
	private UnityScript.Lang.Array obstXPos ;

	private ArrayList trees;
	private ArrayList coins;
	private ArrayList separators;
	
	private bool stop = false;
	public float maxNumberTrees;
	public float maxNumberCoins;
	public GameObject[] tree;
	public GameObject coin;
	public GameObject separator;
	
	private bool startEnded = false;
	
	// Use this for initialization
	public Environment() {
		nRoadElem = 5;
	}
	
   public virtual IEnumerator Start() {
   	// Start is a coroutine, so the lists are built only after this 0.1 s wait; until then
   	// startEnded stays false and Update skips moving.
   	yield return new WaitForSeconds(.1f);
   	
		run = (RunningEffect)Camera.main.GetComponent(typeof(RunningEffect));
		
		trees = new ArrayList();
		coins = new ArrayList();
		separators = new ArrayList();
		
		// Order matters: placeSeparators reads the obstXPos that setUpXPositions fills, and adds
		// to the separators list created above.
		fillArrays();
		setUpXPositions();
		placeSeparators();
		
		startEnded = true;
   }
	
	// Update is called once per frame
	public virtual void Update() {
		if(startEnded && !stop) {
			moveAllArrays(trees, false, run.getDefaultSpeedMultiplier());
			moveAllArrays(separators, false, run.getDefaultSpeedMultiplier());
			
			// Coins use a fixed multiplier of 1 while trees and separators use the default
			// multiplier, so coins can move at a different rate from the scenery.
			moveAllArrays(coins, false, 1);
		}	
	}
	
	public virtual void StopScript() {
		stop = true;
	}
	
	public virtual void placeSeparators() {
		// Each separator's x is the midpoint of two neighbouring columns, so columns at -5 and
		// -2.5 put it at -3.75; the catch skips any pair that can't be read or converted.
		for(int i = 0; i < obstXPos.length; i ++) {
			try {
			float startX = System.Convert.ToSingle(obstXPos[i]);
			float endX = System.Convert.ToSingle(obstXPos[i+1]);
			float newXposition = (startX + endX)/2;
			// Height is a random integer from -10 to 14, since the int overload of Random.Range
			// excludes the maximum.
			separators.Add((GameObject)Instantiate(separator, new Vector3(newXposition, Random.Range(-10, 15), -0.05f), Quaternion.identity));		
			} catch(System.Exception) {}
		}		
	}
	
	public virtual void setUpXPositions() {
		obstXPos = new UnityScript.Lang.Array();
		// Columns span the screen width in equal steps from the left edge: a width of 10 units and
		// 5 columns give a range of 2.5 and positions -5, -2.5, 0, 2.5 and 5.
		float range = RunningEffect.getScreenWidthUnits()/(run.getColumns() - 1);
		obstXPos.Push(-RunningEffect.getScreenHalfWidthUnits());
		for(int i = 1; i < run.getColumns(); i++) {
			float newPos = System.Convert.ToSingle(obstXPos[i-1]) + range; 
			obstXPos[i] = newPos;
		}
	}
	
	public virtual int getRandomHeight() {
		// Returns an integer from 15 to 34, as the int overload excludes the maximum.
		return Random.Range(15, 35);
	}
	
	public virtual void moveAllArrays(ArrayList elementsArray, bool randomX, float speedMultiplier) {
		for(int i = 0; i < elementsArray.Count; i++) {
			// validatePosition gets a fresh random height on every call; only when it returns true
			// and randomX is set does the element get a new x, and Update passes false for all
			// three lists.
			run.runningEffect((GameObject)elementsArray[i], speedMultiplier);
			if(run.validatePosition((GameObject)elementsArray[i], getRandomHeight()))
				if(randomX)
					randomizeXposition((GameObject)elementsArray[i]);
		}
	}
	
	public virtual void fillArrays() {
		// The counts are floats compared with an int index, so a maxNumberTrees of 2.5 spawns
		// three trees.
		for(int i = 0; i < maxNumberTrees; i++) {
			// Trees go near the road edges at z -3 with a random spin; coins go anywhere across
			// the screen at z -1 without rotation.
			trees.Add(instantiateElement(getTrees(i), -3, "edgesX", true));
		}
		
		for(int i = 0; i < maxNumberCoins; i++) {
			coins.Add(instantiateElement(coin, -1, "randomX", false));
		}
	}
	
	public virtual GameObject getTrees(int i) {
		GameObject selectedTree = null;
		
		// Even indices use tree[0] and odd ones tree[1], so the array needs at least two entries.
		if(i%2 == 0) {
			selectedTree = tree[0];
		} else {
			selectedTree = tree[1]; 
		}
		
		return selectedTree;
	}
	
	public virtual GameObject instantiateElement(GameObject prefab, float zPos, string xPlacement, bool zRot) {
		GameObject newElem = null;
	 	float yPos = Random.Range(1, RunningEffect.getMaxYRandomValue());
	 	float xPos = 0;
	 	
		if(xPlacement.Equals("randomX"))
			xPos = Random.Range(-RunningEffect.getScreenHalfWidthUnits(), RunningEffect.getScreenHalfWidthUnits());
		else {
			if(xPlacement.Equals("edgesX")) {
				// This is the int overload (0 to 9): values 0 to 5, six in ten, put the element on
				// the left between -5 and -3.5, and 6 to 9 put it on the right between 3.5 and 5.
				xPos = Random.Range(0, 10);
				if(xPos <= 5)
					xPos = Random.Range(-3.5f, -5);
				else
					xPos = Random.Range(3.5f, 5);
			}
		}
		
		newElem = (GameObject)Instantiate(prefab, new Vector3(xPos, yPos, zPos), Quaternion.identity);
		
		if(zRot)
			newElem.transform.Rotate(0,0,Random.Range(0, 360));
			
		return newElem;
	}
	
	public virtual void randomizeXposition(GameObject element) {
		float newRandomX = Random.Range(-RunningEffect.getScreenHalfWidthUnits(), RunningEffect.getScreenHalfWidthUnits());
		var temp = element.transform.position;
		temp.x = newRandomX;
		element.transform.position = temp;
	}
	
	public virtual void Main() {}
}
