/*
 * Shows and edits one of three PlayerPrefs counters on the attached UILabel, chosen by type: Crown
 * uses ks_level, Star ks_stars and Coin ks_coins. Start fills the label once. Add adds to the
 * stored value and UpdateCurrency overwrites it. RefreshValues rereads the value, so scripts that
 * write PlayerPrefs directly, such as the purchase scripts, can update the display.
 */
using UnityEngine;

public class CurrencyCount : MonoBehaviour {

	public enum CurrencyType
	{
		Crown = 0,
		Star = 1,
		Coin = 2
	}
		
	private UILabel label;
	public CurrencyType type;

	void Start () {
		// label is cached only here, so Add, UpdateCurrency and RefreshValues rely on Start having
		// run.
		label = gameObject.GetComponent<UILabel> ();
		switch (type) {
		case CurrencyType.Crown:
			label.text = PlayerPrefs.GetInt("ks_level",0) + "";
			break;
		case CurrencyType.Star:
			label.text = PlayerPrefs.GetInt("ks_stars",0) + "";
			break;
		case CurrencyType.Coin:
			label.text = PlayerPrefs.GetInt("ks_coins",0) + "";
			break;
		default:
			break;
		}
	}
	
	void Update () {
		
	}

	private void UpdateCurrency(int number){
		switch (type) {
		case CurrencyType.Crown:
			PlayerPrefs.SetInt("ks_level", number);
			break;
		case CurrencyType.Star:
			PlayerPrefs.SetInt("ks_stars", number);
			break;
		case CurrencyType.Coin:
			PlayerPrefs.SetInt("ks_coins", number);
			break;
		default:
			break;
		}
		label.text = number + "";
	}

	/// <summary>
	/// A negative number subtracts: 50 stored coins plus -20 saves and shows 30.
	/// </summary>
	public void Add(int number){
		int lastSave = 0;
		switch (type) {
		case CurrencyType.Crown:
			lastSave = PlayerPrefs.GetInt("ks_level",0);
			lastSave = lastSave + number;
			PlayerPrefs.SetInt("ks_level", lastSave);
			break;
		case CurrencyType.Star:
			lastSave = PlayerPrefs.GetInt("ks_stars",0);
			lastSave = lastSave + number;
			PlayerPrefs.SetInt("ks_stars", lastSave);
			break;
		case CurrencyType.Coin:
			lastSave = PlayerPrefs.GetInt("ks_coins",0);
			lastSave = lastSave + number;
			PlayerPrefs.SetInt("ks_coins", lastSave);
			break;
		default:
			break;
		}
		// For a type outside the three cases, lastSave stays 0 and the label shows 0 without
		// touching PlayerPrefs.
		label.text = lastSave + "";
	}
	
	public void RefreshValues(){
		int lastSave = 0;
		switch (type) {
		case CurrencyType.Crown:
			lastSave = PlayerPrefs.GetInt("ks_level",0);
			break;
		case CurrencyType.Star:
			lastSave = PlayerPrefs.GetInt("ks_stars",0);
			break;
		case CurrencyType.Coin:
			lastSave = PlayerPrefs.GetInt("ks_coins",0);
			break;
		default:
			break;
		}
		label.text = lastSave + "";
	}
}
