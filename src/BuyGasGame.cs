/*
 * Lets the player buy a full gas tank for 500 coins stored in PlayerPrefs under ks_coins. On
 * success it deducts the price, fills the tank through gas, refreshes every CoinCounter in
 * refreshers and fires onPurchaseSuccess. With too few coins the price label shows LabelManager
 * text in red and the coin icon is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyGasGame : MonoBehaviour {
	public UILabel itemPrice;
	public GasTimerGame gas;
	public GameObject iconCoin;
	public BoxCollider bCollider;
	public CoinCounter[] refreshers;
	public List<EventDelegate> onPurchaseSuccess;

	void Start() {
		itemPrice.text = 500 + string.Empty;
	}
	
	public void BuyGasoline(){
		int tmpCoins = PlayerPrefs.GetInt("ks_coins",0);
		if (tmpCoins >= 500) {
			tmpCoins-=500;
			PlayerPrefs.SetInt ("ks_coins",tmpCoins);
			SetFullTank();
			foreach(CoinCounter cc in refreshers){
				cc.RefreshValues();		
			}
			EventDelegate.Execute(onPurchaseSuccess);
		} else {
			string labelToInsert = gameObject.GetComponent<LabelManager>().GetLabel();
			itemPrice.text = labelToInsert;
			itemPrice.color = Color.red;
			iconCoin.SetActive(false);
		}
	}

	void CheckIfFullTank(){
		if (gas.gasBar.IsFullTank ()) {
			bCollider.enabled = false;
		} else {
			bCollider.enabled = true;
		}
	}

	public void SetFullTank(){
		gas.SetFullTank();
	}
}
