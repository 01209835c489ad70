using UnityEngine;

/// <summary>
/// A coin-pack button of the menu's shop: shows the pack's coins and price, and buys it through
/// the shop's UnibillPurchase, which closes the shop first.
/// </summary>
public class BuyCoins : MonoBehaviour {

	public int index;

	public UnibillPurchase unibill;

	public UILabel priceLabel;
	public UILabel coinsLabel;

	/// <summary>
	/// The coin count is the first word of the store description, e.g. "500 coins" gives "500".
	/// </summary>
	public void UpdatePrice (PurchasableItem item) {
		coinsLabel.text = item.localizedDescription.Split()[0];
		priceLabel.text = item.priceInLocalCurrency.ToString() + " " + item.isoCurrencySymbol;
	}

	void OnClick () {
		unibill.CloseShop(index);
	}
}
