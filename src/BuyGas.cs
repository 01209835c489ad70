/*
 * Refills gas several ways: a fixed 500-coin purchase, link-out actions that fill the tank, shares
 * that add bars, and friend invites capped per day. The daily invite count lives in one
 * PlayerPrefs string of the form day_month_year+count. FacebookFriendInvite resets that string on
 * a new day before checking the cap. IncreaseGasByInvited takes the number invited, adds it to the
 * count and adds one gas bar per friend.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuyGas : MonoBehaviour {
	
	public UILabel itemPrice;
	public CurrencyCount[] refreshers;
	public UISprite spritePreview;
	public PopUpCaller purchase;
	public PopUpCaller error;
	public PopUpCaller friendsInvited;
	public GasTimer gas;
	public ShareIntentCaller inviter;
	public List<EventDelegate> onPurchaseSuccess ;
	
	private string keyString;
	private string coinKeyString;
	
	void Start () {
		coinKeyString = "ks_coins";
	}
	
	void OnClick(){
		itemPrice.color = Color.white;
		purchase.Initialize();
		itemPrice.text = "" + 500;
	}

	public void FacebookLikeRefill(){
		Application.OpenURL ("http://bit.ly/code91FB");
		gas.SetFullTank ();
	}

	public void YoutubeViewRefill(){
		gas.SetFullTank ();
	}

	public void RateUs(){
		Application.OpenURL ("market://details?id=mx.zalvivo.panda");
		gas.SetFullTank ();
	}

	public void WhatsappFriendInvite(){
		inviter.InviteWhatsAppFriends ();
		// Adds the bars one call at a time, so each call goes through GasTimer's refill
		// bookkeeping and restarts its countdown.
		for (int i=0; i < Constant.GAS_BARS_WHATSAPP; i++) {
			gas.IncreaseGasBar ();
		}
	}

	public void FacebookFriendInvite(){
		// The default's date part never equals a real day, so the first call resets the count to 0
		// and saves it.
		string objSave = PlayerPrefs.GetString ("ks_daily_invites", "dd_mm_aaaa+0");
		string[] parts = objSave.Split('+');
		string dtStored = parts[0];
		int number = int.Parse(parts[1]);
		string today = GetToday ();
		
		// On a new day the count restarts at 0 and is saved under today's date before the cap
		// check.
		if (dtStored != today) {
			number = 0;
			PlayerPrefs.SetString ("ks_daily_invites", today + "+" + number);
		}
		if (number < Constant.MAX_DAILY_FRIEND_INVITES) {
			inviter.InviteFacebookFriends();
		} else {
			StartCoroutine("MaxReached");
		}
	}

	/// <summary>
	/// Reuses the shared friendsInvited popup, switching its message key, and shows it 0.6 seconds
	/// after the cap check.
	/// </summary>
	IEnumerator MaxReached(){
		yield return new WaitForSeconds(0.6f);
		friendsInvited.messageKeyString = "max_friends_reached";
		friendsInvited.Initialize ();
	}

	public void IncreaseGasByInvited(int numFriendsInvited){
		string objSave = PlayerPrefs.GetString ("ks_daily_invites", "dd_mm_aaaa+0");
		string[] parts = objSave.Split('+');
		// The stored count is used whatever its date and is rewritten under today's date. Example:
		// a stored 2 plus 3 invited saves today+5 and adds 3 bars.
		int number = int.Parse(parts[1]);
		number = number + numFriendsInvited;
		string today = GetToday ();
		
		PlayerPrefs.SetString ("ks_daily_invites", today + "+" + number);
		for (int k=0; k < numFriendsInvited; k++) {
			gas.IncreaseGasBar ();		
		}
		friendsInvited.messageKeyString = "friends_success";
		friendsInvited.Initialize ();
	}

	/// <summary>
	/// Day and month are not zero-padded, so stored dates only compare equal to strings built here.
	/// </summary>
	private string GetToday(){
		System.DateTime today = System. DateTime.Now;
		return today.Day + "_" + today.Month + "_" + today.Year;
	}
	
	public void BuyGasoline(){
		int coins = PlayerPrefs.GetInt (coinKeyString, 0);
		// Same 500 price that OnClick shows in the popup.
		if (coins >= 500) {
			coins = coins - 500;
			PlayerPrefs.SetInt(coinKeyString, coins);
			// Goes through GasTimer, which also stops the countdown and hides the timer label.
			SetFullTank();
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

	public void SetFullTank(){
		gas.SetFullTank ();
	}
}
