/*
 * Sells the next crown level for coins, both kept in PlayerPrefs. A click shows the current
 * level's price in the purchase popup, or the error popup once the level reaches 10. BuyCrown then
 * deducts the price, raises the level, refreshes the listed counters and runs the success events.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyCrowns : MonoBehaviour {

	public UISprite iconPreview;
	public UILabel itemPrice;
	public CurrencyCount[] refreshers;
	public UISprite spritePreview;
	public PopUpCaller purchase;
	public PopUpCaller error;
	public int[] prices;
	public List<EventDelegate> onPurchaseSuccess ;
	
	private string keyString;
	private string coinKeyString;

	void Start () {
		keyString = "ks_level";
		coinKeyString = "ks_coins";
	}

	void OnClick(){
		int lv = PlayerPrefs.GetInt (keyString, 0);
		// prices is indexed by the stored level, so prices[0] is the first crown's cost.
		int price = prices [lv];
		if (lv >= 10) {
			error.Initialize();
		} else {
			itemPrice.color = Color.white;
			purchase.Initialize();
			itemPrice.text = "" + price;
			iconPreview.spriteName = spritePreview.spriteName;
			iconPreview.width = spritePreview.width;
			iconPreview.height = spritePreview.height;
		}
	}

	public void BuyCrown(){
		int lv = PlayerPrefs.GetInt (keyString, 0);
		int coins = PlayerPrefs.GetInt (coinKeyString, 0);
		int cProductPrice = prices[lv];
		
		// Example: with 120 coins and prices[2] = 100, level 2 becomes 3 and 20 coins remain. With
		// 80 coins nothing is saved, and the price label shows the LabelManager text in red.
		if (coins >= cProductPrice) {
			coins = coins - cProductPrice;
			++lv;
			PlayerPrefs.SetInt(coinKeyString, coins);
			PlayerPrefs.SetInt(keyString, lv);
			foreach(CurrencyCount CurrencyCount in refreshers){
				CurrencyCount.RefreshValues();
			}
			EventDelegate.Execute(onPurchaseSuccess);
		} else {
			string str = gameObject.GetComponent<LabelManager> ().GetLabel ();
			itemPrice.text = str;
			itemPrice.color = Color.red;
		}
	}
}
