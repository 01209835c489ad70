/*
 * Lets the player spend coins to throw away the selected challenge whose reward tier equals type.
 * Start sets the price from type; a click checks that such a challenge is selected, takes the
 * coins from the saved ks_coins balance, refreshes the coin displays and fires onPurchaseSuccess,
 * then discards the challenge through the ChallengeList.
 */
using UnityEngine;

using System.Collections.Generic;

public class ChallengeDiscarter : MonoBehaviour {
    public UILabel itemPrice;
    public ChallengeList ch;
    public List<EventDelegate> onPurchaseSuccess;

    public int type;
    private string coinKeyString;
    private int price;

    public CurrencyCount[] refreshers;
    void Start () {
        coinKeyString = "ks_coins";

        itemPrice.color = Color.white;
        // Tiers 0, 1 and 2 cost 500, 750 and 1000; any other type leaves price at 0.
        switch(type){
            case 0:
                itemPrice.text = ""+500;
                price = 500;
                break;
            case 1:
                itemPrice.text = ""+750;
                price = 750;
                break;
            case 2:
                itemPrice.text = ""+1000;
                price = 1000;
                break;
        }
    }
    void OnClick(){
        // The Exists check runs first, so no coins are taken when no selected challenge matches.
        if(ch.GetArrayOfSelected().Exists(c => c.reward == type) && ChargeAction()){
            DiscardChallenge();
        }
    }

    public bool ChargeAction () {
        int coinNumber = PlayerPrefs.GetInt(coinKeyString,0);
        // Example: 600 coins at price 500 leaves 100, while 400 coins turns the price red and
        // charges nothing.
        if(coinNumber >= price){
            itemPrice.color = Color.white;
            coinNumber -=price;
            PlayerPrefs.SetInt(coinKeyString,coinNumber);
            foreach(CurrencyCount cc in refreshers){
                cc.RefreshValues();
            }
            EventDelegate.Execute(onPurchaseSuccess);
            return true;
        }
        else{
            itemPrice.color = Color.red;
            return false;
        }
    }

    public void DiscardChallenge () {
        List<Challenge> selected = ch.GetArrayOfSelected();
        int i = 0;
        // Stops at the first selected challenge of this tier, so only that one is discarded.
        for(i = 0;i<selected.Count;i++){
            Challenge currentChallenge = selected[i];
            if(currentChallenge.reward == type){
                break;
            }
        }
        ch.DiscardChallenge(selected[i].getFullId());       

    }
}
