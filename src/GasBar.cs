/*
 * Holds the gas value, saved under ks_gas, and keeps the bar sprites and refill button in step
 * with it. Each change calls ChangeBarImage, ChangeButtonImage and SaveValue in that order. Awake
 * loads the value and empties the tank when the saved refill time lies in the future. GasTimer
 * calls Awake again whenever focus returns.
 */
using UnityEngine;
public class GasBar : MonoBehaviour {
	
	[Range (0.0f, 100.0f)]
	public float actualValue;
	[HideInInspector]
	public float minValue;
	[HideInInspector]
	public float maxValue;

	public GasBarsController gasBars;
	public GameObject button;
	public void Awake()
	{
		actualValue = PlayerPrefs.GetFloat ("ks_gas", Constant.MAX_GAS_VALUE);
		PlayerPrefs.SetFloat ("ks_gas", actualValue);
		// Uses the default only when no refill time was ever saved. The string is parsed the same
		// way GasTimer writes it, through DateTime's default text form.
		string lastSave = PlayerPrefs.GetString ("ks_gas_time", new System.DateTime (2014, 11, 14, 14, 0, 0) + "");
		System.DateTime old = System.DateTime.Parse (lastSave);
		System.DateTime current = System.DateTime.Now;
		double diff = current.Subtract (old).TotalMinutes;
		// A negative difference means the clock now reads earlier than the saved time, and the
		// tank is then emptied.
		if (diff < 0) {
			actualValue = 0;
			PlayerPrefs.SetFloat("ks_gas", actualValue);
		}
		ChangeBarImage();
		ChangeButtonImage ();
	}
	
	void Update () {
	}
	
	void Start () {
		minValue = 0f;
		maxValue = Constant.MAX_GAS_VALUE;
	}
	
	private void ChangeButtonImage(){
		// Any value below the maximum shows add_gas, including a partly full tank.
		if (actualValue < Constant.MAX_GAS_VALUE) {
			button.GetComponent<UIButton>().normalSprite = "add_gas";
			button.GetComponent<UISprite>().spriteName = "add_gas";
		} else {
			button.GetComponent<UIButton>().normalSprite = "full_gas";
			button.GetComponent<UISprite>().spriteName = "full_gas";
		}
	}
	
	public void ChangeBarImage(){		
		gasBars.UpdateBars (actualValue);
	}
	
	public void SaveValue(){
		PlayerPrefs.SetFloat ("ks_gas", actualValue);
	}
	
	/// <summary>
	/// No floor here; GasTimer.StartGame only calls this when the value covers DECREASE_GAS_DELTA.
	/// </summary>
	public void DecreaseValue(float val){
		actualValue -= val;
		ChangeBarImage ();
		ChangeButtonImage ();
		SaveValue ();
	}
	
	public void IncreaseValue(float val){
		if (actualValue < Constant.MAX_GAS_VALUE) {
			actualValue += val;
		}
		ChangeBarImage ();
		ChangeButtonImage ();
		SaveValue ();
	}

	public void SetFullTank(){
		actualValue = Constant.MAX_GAS_VALUE;
		ChangeBarImage ();
		ChangeButtonImage ();
		SaveValue ();
	}
}
