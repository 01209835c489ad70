/*
 * Shows one coin pack's coin count and local price on two labels and starts its purchase on click;
 * with no store assigned, it looks up the tagged store and registers itself as that store's only
 * price slot.
 */
using UnityEngine;

public class BuyCoinsGame : MonoBehaviour {

    public int index;

	public UnibillPurchaseGame unibill;

	public UILabel priceLabel;
	public UILabel coinsLabel;

	// Use this for initialization
	void Awake () {
		if(unibill == null){
			unibill = GameObject.FindGameObjectWithTag("Unibill").GetComponent<UnibillPurchaseGame>();
			unibill.prices = new GameObject[1];
			unibill.prices[0] = this.gameObject;
		}
	}
	
	void Start () {
		
	}

	public void UpdatePrice (PurchasableItem item)
	{
		string numCoins = item.localizedDescription;
		string [] words = numCoins.Split();
		// The coin count is the first whitespace-separated word of the store description, so "500
		// coins" shows "500".
		coinsLabel.text = words[0];
		
		priceLabel.text = item.priceInLocalCurrency.ToString()+" "+item.isoCurrencySymbol;
	}

    public void OnClick()
    {
		Unibiller.initiatePurchase(unibill.items[index],"");
    }
}
