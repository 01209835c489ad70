using UnityEngine;

/// <summary>
/// Fills a number of gas bars in proportion to the level, out of 10 bars.
/// </summary>
public class GasBarsController : MonoBehaviour {
	
	public UISprite[] bars;
	private int numBars = 0;
	
	// Use this for initialization
	void Start () {
		//Just hardcode them instead of counting the damn list all the way through
		numBars = 10;
	}
	
	public void UpdateBars(float actValue){
		numBars = 10;
		// For example 95 gives (95*10)/100 = 9.5, truncated to 9 bars; bars needs at least 10
		// entries.
		int barsToPrint = (int)((actValue * numBars) / Constant.MAX_GAS_VALUE);
		ClearAllBars ();
		for (int i = 0; i < barsToPrint; i++){
			bars[i].spriteName = "gasbar_full";
		}
	}
	
	private void ClearAllBars(){
		for (int i = 0; i < numBars; i++){
			bars[i].spriteName = "gasbar_empty";
		}
	}
}
