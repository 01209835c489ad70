/*
 * Connects the shop buttons to the Unibill billing library. Start turns the object off when no
 * inventory resource exists. Otherwise it registers the billing callbacks and initialises Unibill,
 * or it fills the prices at once if Unibill is already ready. CloseShop stores the chosen item,
 * closes the shop, shows the order-sent pop-up and starts the purchase. The billing callbacks then
 * add coins and set the status label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Unibill;
using Unibill.Impl;
using System;
using System.Linq;


public class UnibillPurchase : MonoBehaviour
{
		public CurrencyCount coinsM;
		public CoinCounter coinsG;
		public GameObject loading;
		public PopUpCaller orderSent;
		public PopUpCaller shop;
		public LabelManager status;
		public UILabel debugLabel;
		public PurchasableItem[] items;
		public GameObject[] prices;
		/// <summary>
		/// Purchase count of the chosen item when its purchase starts. onFailed compares against
		/// this value.
		/// </summary>
		public int oldCount;
		private string sceneName;
		/// <summary>
		/// Static, so every instance shares it. It holds the last index passed to CloseShop and is
		/// read by UpdatePayedCounter.
		/// </summary>
		private static int indexOfItem;

		void Start()
		{
				if (Resources.Load("unibillInventory.json") == null) {
						DebugLogError ("You must define your purchasable inventory within the inventory editor!");
						gameObject.SetActive (false);
						return;
				}
				// Callbacks are only attached on first initialisation. When Unibill is already
				// ready, this instance attaches none and fills the buttons directly.
				if (!Unibiller.Initialised) {
                        Unibiller.onBillerReady += onBillerReady;
                        Unibiller.onTransactionsRestored += onTransactionsRestored;
                        Unibiller.onPurchaseFailed += onFailed;
                        Unibiller.onPurchaseCompleteEvent += onPurchased;
                        Unibiller.onPurchaseDeferred += onDeferred;
						Unibiller.Initialise ();
				} else {
						LoadItemsOnGUI ();
				}
		}

		/// <summary>
		/// ONCLICK from the shop button. Start the process of initialize the shop.
		/// </summary>
		void OnClick()
		{
				shop.Initialize ();
		}
		private void onBillerReady(UnibillState state) {
				items = Unibiller.AllPurchasableItems;
				DebugLog ("onBillerReady:" + state);
				// On a critical error, prices are not loaded and the buttons are not enabled.
				if (state != UnibillState.CRITICAL_ERROR) {
                    DebugLog("Available items:");
                    foreach (var item in Unibiller.AllPurchasableItems) {
                            if (item.AvailableToPurchase) {
                                    DebugLog(string.Join(" - ",
                                            new[] {
                                                    item.localizedTitle,
                                                    item.localizedDescription,
                                                    item.isoCurrencySymbol,
                                                    item.priceInLocalCurrency.ToString(),
                                                    item.localizedPriceString
                                            }));
                            }
						}

						LoadItemsOnGUI ();
				}
		}

		private void LoadItemsOnGUI()
		{
				items = Unibiller.AllPurchasableItems;		
				EnableButtons ();
				// Buttons and items are matched by index, so items must have at least as many
				// entries as prices. Each price object needs a BuyCoins component.
				for (int i = 0; i < prices.Length; i++) {
						prices[i].GetComponent<BuyCoins>().UpdatePrice(items[i]);
				}
		}
	
		private void onTransactionsRestored(bool success) {
				DebugLog("Transactions restored.");
		}

        private void onPurchased(PurchaseEvent e) {
                DebugLog("Purchase OK: " + e.PurchasedItem.Id);
                DebugLog("Receipt: " + e.Receipt);
                DebugLog(string.Format("{0} has now been purchased {1} times.",
                        e.PurchasedItem.name,
                        Unibiller.GetPurchaseCount(e.PurchasedItem)));
                DebugLog("Balance: " + Unibiller.GetCurrencyBalance("Coins"));

                // The coin amount is the first whitespace-separated word of the localized
                // description; for example, "500 coins" adds 500. A description that does not
                // start with an integer throws, and the catch block shows the error label.
                string str = e.PurchasedItem.localizedDescription;
                string[] words = str.Split();

                sceneName = Application.loadedLevelName;
                try {
                        int i = int.Parse(words[0]);
                        // Coins are added only in these two scenes. In any other scene the
                        // purchase is still shown as a success and counted as paid.
                        if (sceneName == "Panda 1 - Main_menu") {
                                coinsM = GameObject.FindGameObjectWithTag("CoinCounter").GetComponent<CurrencyCount>();
                                coinsM.Add(i);
                        } else if (sceneName == "Panda 2 - Race") {
                                coinsG = GameObject.FindGameObjectWithTag("CoinCounter").GetComponent<CoinCounter>();
                                coinsG.Add(i);
                        }
                        // Needs an object tagged "Message" with a LabelManager in the current
                        // scene.
                        status = GameObject.FindGameObjectWithTag("Message").GetComponent<LabelManager>();
                        status.UpdateLabel("order_success");
                    
                        UpdatePayedCounter();
				} catch (Exception ex) {
                        DebugLogError("Purchase exception: " + ex);
                        status = GameObject.FindGameObjectWithTag("Message").GetComponent<LabelManager>();
                        status.UpdateLabel("order_error");
                }
        }


		public void EnableButtons()
			{
					loading.SetActive (false);
					for (int i=0; i<prices.Length; i++) {
							prices[i].SetActive(true);
					}
		}

		public void DisableButtons()
			{
					loading.SetActive (true);
					for (int i=0; i<prices.Length; i++) {
							prices[i].SetActive(false);
					}
			}

        private void UpdatePayedCounter() {
                // The key is "orders_payed_" plus the item index, for example "orders_payed_2",
                // and it starts from 0.
                int old = PlayerPrefs.GetInt("orders_payed_" + indexOfItem, 0);
                old++;
                PlayerPrefs.SetInt("orders_payed_" + indexOfItem, old);
        }
        private void onDeferred(PurchasableItem item) {
                status = GameObject.FindGameObjectWithTag("Message").GetComponent<LabelManager>();
                status.UpdateLabel("order_sent");
                DebugLog("Purchase deferred blud: " + item.Id);
        }

        public void CloseShop(int index) {
            StartCoroutine(ClosingShop(index));
        }

        IEnumerator ClosingShop(int index) {
             // Index and count are stored before the purchase so the callbacks can use them. The
             // two 0.6 s waits let the shop close and the pop-up open first, so the purchase
             // starts 1.2 s after CloseShop.
             indexOfItem = index;
             oldCount = Unibiller.GetPurchaseCount(items[index]);
             DebugLog ("oldCount: " + oldCount);
             shop.Terminate();
             yield return new WaitForSeconds(0.6f);
             SentOrderPopUp();
             yield return new WaitForSeconds(0.6f);
             Unibiller.initiatePurchase(items[index], string.Empty);
        }

        public void SentOrderPopUp() {
                orderSent.Initialize();
        }

        private void onFailed(PurchaseFailedEvent e) {
             
                int count = Unibiller.GetPurchaseCount (e.PurchasedItem);
                DebugLog ("newCount: " + count);
                // A count above oldCount means the item was bought despite the failure event. Both
                // branches only log, and the status still shows order_error.
                if (count > oldCount) {
                        DebugLog ("Success!, and not falied!");
                } else {
                        DebugLog ("Failed indeed");
                }
                status = GameObject.FindGameObjectWithTag("Message").GetComponent<LabelManager>();
                status.UpdateLabel("order_error");
                DebugLog("Purchase failed: " + e.PurchasedItem.Id);
                DebugLog(e.Reason);
        }

       
		/// <summary>
		/// Overload for the failure reason. It wraps the reason in start and end markers in the
		/// on-screen label.
		/// </summary>
		private void DebugLog(PurchaseFailureReason reason) {
				string debug = reason.ToString ();
				if ((debugLabel != null))
						debugLabel.text += ("\nReason of purchase failure: " + debug + "--End Of Reason");
				Debug.Log (debug);
		}

		/// <summary>
		/// Appends to the on-screen debug label when one is assigned, and always logs to the Unity
		/// console.
		/// </summary>
		private void DebugLog(string logger) {
				if ((debugLabel != null))
				debugLabel.text += ("\n" + logger);
				Debug.Log(logger);
		}
		private void DebugLogError(string logger) {
				if ((debugLabel != null))
						debugLabel.text += ("\nERROR: " + logger);
				Debug.LogError (logger);
		}
}
