/*
 * Drives the gas refill countdown. The saved ks_gas_time marks when the current refill period
 * began. On start or regained focus, PairTimeWithDiff adds ten gas points per whole
 * Constant.MINUTES_TO_REFILL period elapsed and stops at a full tank. If the tank is still not
 * full, the UpdateLabel coroutine shows the remaining minutes and seconds each second and adds the
 * next ten points when the period ends. StartGame spends gas, and losing focus stops the
 * countdown.
 */
using UnityEngine;
using System.Collections;
using System;

public class GasTimer : MonoBehaviour {

	public UILabel label;
	public GameObject labelBelow;
	public GasBar gasBar;
	
	/// <summary>
	/// Start of the current refill period; UpdateLabel and the catch-up measure against it.
	/// </summary>
	private DateTime then;
	private int timePenalty;
	private bool allowLoseFocus = true;
	
	void Start () {
		// A full tank needs no countdown, so nothing starts.
		if (gasBar.actualValue < Constant.MAX_GAS_VALUE) {
			string timeSaved = PlayerPrefs.GetString("ks_gas_time", "11/14/2014 2:00:00 PM");
			if (!labelBelow.activeSelf) {
				labelBelow.SetActive(true);
			}
			then = System.DateTime.Parse (timeSaved);
			System.DateTime now = System.DateTime.Now;
			double diff = now.Subtract (then).TotalMinutes;
			PairTimeWithDiff (diff);
		}
	}



	public void StartGame(){
		// Only a full tank starts a new period here; otherwise a countdown is already running from
		// the saved time.
		if (gasBar.actualValue == Constant.MAX_GAS_VALUE) {
			gasBar.DecreaseValue(Constant.DECREASE_GAS_DELTA);
			PlayerPrefs.SetString("ks_gas_time",  System.DateTime.Now + "");
			// then is read back from the saved string, so it has the same whole-second precision
			// later parsing gives.
			then = System.DateTime.Parse (PlayerPrefs.GetString("ks_gas_time",  System.DateTime.Now + ""));
		} else if (gasBar.actualValue >= Constant.DECREASE_GAS_DELTA) {
			gasBar.DecreaseValue(Constant.DECREASE_GAS_DELTA);
		}
	}

	IEnumerator UpdateLabel(){
		while (true) {
			System.DateTime now = System.DateTime.Now;
			double diff = now.Subtract (then).TotalMinutes;
			// After a full period, IncreaseGasBar adds gas and restarts a countdown if the tank is
			// still not full, and this run ends.
			if (diff > Constant.MINUTES_TO_REFILL) {
				IncreaseGasBar();
				break;
			}
			// Example with a 5-minute period and 2.25 minutes elapsed: 2.75 remain, so enteros is
			// 2 and segundos 45, shown as 2:45. Seconds under 10 get a leading 0.
			float minWDecimals = Constant.MINUTES_TO_REFILL - float.Parse(now.Subtract (then).TotalMinutes+"");
			float enteros = Mathf.Floor(minWDecimals);
			float decimales = minWDecimals - enteros;
			float segundos = Mathf.Floor (decimales*60);
			string strSec = (segundos.ToString().Length < 2)? "0"+segundos : segundos+"";
			label.text = enteros + ":" +strSec;
			yield return new WaitForSeconds (1);
		}
		yield return null;
	}

	void PairTimeWithDiff(double diff){
		bool hitMax = false;
		bool isDiff = false;
		// Example: 12 minutes elapsed with a 5-minute period adds gas twice and leaves diff at 2.
		while (diff > Constant.MINUTES_TO_REFILL) {
			hitMax = IncreaseGasBar(false);
			isDiff = true;
			diff = diff - Constant.MINUTES_TO_REFILL;
			// Stops as soon as the tank reports full, so no further periods are counted.
			if (hitMax){ break; }
		}
		// After catch-up the clock restarts from now less the leftover part of a 5-minute period,
		// which carries into the countdown.
		if (!hitMax && isDiff) {
			PlayerPrefs.SetString("ks_gas_time",  System.DateTime.Now.AddMinutes(-diff) + "");
			string timeSaved = PlayerPrefs.GetString("ks_gas_time", "11/14/2014 2:00:00 PM");
			then = System.DateTime.Parse (timeSaved);
		} else if (hitMax) {
			label.text = "";
			if (labelBelow.activeSelf) {
				labelBelow.SetActive(false);
			}
		}
		// With no catch-up, then keeps the value Start parsed and the countdown resumes from it.
		if (!hitMax) {
			StartCoroutine("UpdateLabel");
		}
	}

	/// <summary>
	/// Adds ten points and reports whether the value now equals the maximum. It leaves the
	/// countdown, label and saved time alone, which suits the catch-up loop.
	/// </summary>
	public bool IncreaseGasBar(bool noCoroutines){
		// Si la funcion regresa true significa que ya llego a 100
		bool full = false;
		gasBar.IncreaseValue(10);
		if (gasBar.actualValue == Constant.MAX_GAS_VALUE) {
			full = true;
		} else {
			full = false;
		}
		return full;
	}

	public bool IncreaseGasBar(){
		// Si la funcion regresa true significa que ya llego a 100
		bool full = false;
		// Stops any running countdown first, so a call from an invite or from UpdateLabel does not
		// leave two running.
		StopCoroutine("UpdateLabel");
		gasBar.IncreaseValue (10);
		if (gasBar.actualValue == Constant.MAX_GAS_VALUE) {
			label.text = "";
			if (labelBelow.activeSelf) {
				labelBelow.SetActive(false);
			}
			full = true;
		} else {
			// Not full yet: a new period starts now and the countdown restarts.
			PlayerPrefs.SetString("ks_gas_time",  System.DateTime.Now + "");
			string timeSaved = PlayerPrefs.GetString("ks_gas_time", "11/14/2014 2:00:00 PM");
			then = System.DateTime.Parse (timeSaved);
			full = false;
			StartCoroutine ("UpdateLabel");
		}
		return full;
	}

	public bool IsTankFull(){
		// Any value at or above the maximum counts as full.
		return !(gasBar.actualValue < Constant.MAX_GAS_VALUE);
	}

	public void SetFullTank(){
		StopCoroutine("UpdateLabel");
		gasBar.SetFullTank ();
		label.text = "";
		if (labelBelow.activeSelf) {
			labelBelow.SetActive(false);
		}
	}
	
	public void SetAllowLoseFocus(bool allow){
		allowLoseFocus = allow;
	}
	
	void OnApplicationFocus( bool focusStatus ) {
		SetFocusState (focusStatus);
	}

	/// <summary>
	/// Regaining focus reloads gas through GasBar.Awake, which also empties the tank if the clock
	/// went back. Start then reruns and counts the periods that passed while away.
	/// </summary>
	public void SetFocusState(bool state){
		if (state) {
			StopCoroutine ("UpdateLabel");
			gasBar.Awake();
			Start ();
		} else {
			// Losing focus only stops the countdown; the saved time lets the elapsed time be
			// recovered on return.
			StopCoroutine ("UpdateLabel");
		}
	}
}
