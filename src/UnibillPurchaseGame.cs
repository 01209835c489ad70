/*
 * Connects the Unibill store to the shop UI. Start stops with an error if the inventory resource
 * is missing; otherwise it subscribes to the store events and initialises Unibill, or fills the UI
 * at once if Unibill is already initialised. When the store is ready, the loading object is
 * hidden, the price buttons are shown and each price slot gets the item at the same index. A
 * completed purchase adds the coin count parsed from the item description to the tagged
 * CoinCounter and reports success or error on the tagged message label.
 */
using UnityEngine;
using Unibill;

public class UnibillPurchaseGame : MonoBehaviour {

	//Scripts
	public CoinCounter coins;

	public GameObject loading;
	
	//Label for Indications
	public LabelManager status;

	// Product List
	public PurchasableItem [] items;
	public GameObject[] prices;
	
	public void Start()
	{
		if(Resources.Load("unibillInventory.json")==null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
		} else {
			// Handlers are added only on the first initialisation; later calls go straight to the
			// UI.
			if (!Unibiller.Initialised) {
				Unibiller.onBillerReady += this.onBillerReady;
				Unibiller.onTransactionsRestored += this.onTransactionsRestored;
				Unibiller.onPurchaseFailed += this.onFailed;
				Unibiller.onPurchaseCompleteEvent += this.onPurchased;
				Unibiller.onPurchaseDeferred += this.onDeferred;
				Unibiller.Initialise();
			} else {
				LoadItemsOnGUI();
			}
        }
	}
	
	void OnClick()
	{
	}
	
	private void onBillerReady(UnibillState state) {
		items = Unibiller.AllPurchasableItems;
        Debug.Log("onBillerReady:" + state);
			
		if (state != UnibillState.CRITICAL_ERROR){
			Debug.Log("Available items:");
			foreach (PurchasableItem i in Unibiller.AllPurchasableItems) {
				if (i.AvailableToPurchase) {
					Debug.Log(string.Join(" - ",
						new[] {
						i.localizedTitle,
						i.localizedDescription,
						i.isoCurrencySymbol,
						i.priceInLocalCurrency.ToString(),
						i.localizedPriceString
				}));
				}
			}
				
			LoadItemsOnGUI();
		}
	}
	
	private void LoadItemsOnGUI(){
		items = Unibiller.AllPurchasableItems;
		
		EnableButtons();
		
		// Slot i shows items[i], so the prices array must line up with the store's item order.
		for(int i=0; i< prices.Length; i++){
			prices[i].GetComponent<BuyCoinsGame>().UpdatePrice(items[i]);
		}
    }
	

	private void onTransactionsRestored (bool success) {
        Debug.Log("Transactions restored.");
    }
	
	private void onPurchased(PurchaseEvent e)
	{
		Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		Debug.Log("Receipt: " + e.Receipt);
		Debug.Log(string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));
        Debug.Log("Balance: " + Unibiller.GetCurrencyBalance("Coins"));
			
		// A description such as "1000 Coins" adds 1000; a first word that is not a number throws
		// and shows order_error.
		string numCoins = e.PurchasedItem.localizedDescription;
		string [] words = numCoins.Split();
		
		// Any exception in this block, including a tagged object that is not found, ends in the
		// order_error message.
		try
		{
			// Convert the first word to a number
			int intNumCoins = System.Int32.Parse(words[0]);
		
			// Find Coin Counter
			coins = GameObject.FindGameObjectWithTag("CoinCounter").GetComponent<CoinCounter>();
		
			// Add purchased coins
			coins.Add(intNumCoins);
		
			// Load Message
			status = GameObject.FindGameObjectWithTag("Message").GetComponent<LabelManager>();
			
			status.UpdateLabel("order_success");
		}
		catch(System.Exception ex)
		{
			Debug.LogError("Exception: " + ex);
			
			// Load Message
			status = GameObject.FindGameObjectWithTag("Message").GetComponent<LabelManager>();
			
			status.UpdateLabel("order_error");
		}
	}
	
	/// <summary>
	/// EnableButtons and DisableButtons always set the loading object to the opposite state of
	/// every price button.
	/// </summary>
	public void EnableButtons(){
		loading.SetActive(false);
		
		for(int i=0; i< prices.Length; i++){
			prices[i].SetActive(true);
		}
	}
	
	public void DisableButtons(){
		loading.SetActive(true);
		
		for(int i=0; i< prices.Length; i++){
			prices[i].SetActive(false);
		}
	}
	
	private void onDeferred (PurchasableItem item) {
		Debug.Log("Purchase deferred blud: " + item.Id);
	}
	
	private void onFailed(PurchaseFailedEvent e) {
        Debug.Log("Purchase failed: " + e.PurchasedItem.Id);
        Debug.Log(e.Reason);
    }

}
