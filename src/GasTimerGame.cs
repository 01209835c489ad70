/*
 * Refills gas over real time. The start of the current refill period is kept as a string under
 * "ks_gas_time" and mirrored in then. On Start, and again on regaining focus, the minutes elapsed
 * since then become as many 10-unit refills as fit. The UpdateLabel coroutine then counts down to
 * the next refill once a second and adds gas when the period passes. IncreaseGasBar restarts the
 * period and the countdown until the tank is full.
 */
using UnityEngine;
using System.Collections;
using System;

public class GasTimerGame : MonoBehaviour 
{
	public GasController gasBar;
	public UILabel label;


	private DateTime then;

	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		if(gasBar.actualValue < Constant.MAX_GAS_VALUE)
		{
			string tisofar = PlayerPrefs.GetString ("ks_gas_time", "11/14/2014 2:00:00 PM");
			then = DateTime.Parse (tisofar);
			
			DateTime now = DateTime.Now;
			double diff = now.Subtract(then).TotalMinutes;
			
			PairTimeWithDiff(diff);
		}
	}
	
	private IEnumerator UpdateLabel() 
	{
		
		while(true)
		{
			
			
			DateTime now = DateTime.Now;
			
			
			double diff = now.Subtract(then).TotalMinutes;
			
			
			// IncreaseGasBar starts a fresh countdown if the tank is still not full, so this
			// instance breaks out.
			if(diff > Constant.MINUTES_TO_REFILL) //real value: > 5
			{
				IncreaseGasBar();
				break;
			}
			
			
			// Remaining minutes are split into whole minutes and seconds. For example, with a
			// refill time of 5 and 2.75 minutes elapsed: 2.25 remains, giving 2 minutes and
			// 0.25*60=15 seconds, shown as "2:15".
			float minWDecimals = Constant.MINUTES_TO_REFILL - float.Parse("" + now.Subtract(then).TotalMinutes);
			float enteros = Mathf.Floor(minWDecimals);
			float decimales = minWDecimals - enteros;
			float segundos = Mathf.Floor((decimales * 60));
			
			
			// Pads single-digit seconds, so 5 shows as "05".
			String strSec = segundos.ToString().Length < 2 ? ("0" + segundos) : (segundos + "");
			
			
			label.text = enteros + ":" + strSec;
			
			yield return new WaitForSeconds(1f);
			
			
		}
		yield return null;
	}

	public void CheckIfTimeEnded()
	{
		DateTime now = DateTime.Now;
		double diff = now.Subtract(then).TotalMinutes;

		// The tank is filled only once a full refill period has passed since then.
		if(diff > Constant.MINUTES_TO_REFILL) //real value > 5
		{
			SetFullTank();
		}

	}
	
	
	private void PairTimeWithDiff(double diff)
	{
		bool detener = false;
		bool lapse = false;
		// Each whole period adds one refill. For example, with a period of 5 and diff 12: two
		// refills, leaving 2 minutes. The saved time becomes now minus 2 minutes, so the countdown
		// shows 3 left. The loop stops as soon as a refill fills the tank, and then no countdown
		// starts.
		while(diff > Constant.MINUTES_TO_REFILL)
		{
			detener = IncreaseGasBar (false);
			lapse = true;
			diff = diff - Constant.MINUTES_TO_REFILL;
			if(detener){break;}
		}
		
		// The saved time is moved on to now less the leftover minutes only if at least one refill
		// was added and the tank is not yet full.
		if(!detener && lapse)
		{
			PlayerPrefs.SetString ("ks_gas_time", DateTime.Now.AddMinutes(-diff) + "");
			string tisofar = PlayerPrefs.GetString ("ks_gas_time", "11/14/2014 2:00:00 PM");
			then = DateTime.Parse (tisofar);
		}
		
		if(!detener)
			StartCoroutine("UpdateLabel");
	}
	
	/// <summary>
	/// Adds 10 without touching the countdown or the saved time. It reports full only when the
	/// value equals the maximum exactly.
	/// </summary>
	public bool IncreaseGasBar(bool noCoroutines)
	{
		bool tankFull = false;
		gasBar.IncreaseValue(10f);
		if(gasBar.actualValue == Constant.MAX_GAS_VALUE)
		{
			tankFull = true;
		}
		else
		{
			tankFull = false;
		}
		
		return tankFull;
	}
	
	/// <summary>
	/// Stops any running countdown before adding gas. If the tank is still below the maximum, it
	/// records now as the new period start and restarts the countdown.
	/// </summary>
	public bool IncreaseGasBar()
	{
		bool tankFull = false;
		StopCoroutine ("UpdateLabel");
		gasBar.IncreaseValue(10f);
		if(gasBar.actualValue < Constant.MAX_GAS_VALUE)
		{
			
			// then is read back from the stored string, so it matches exactly what Start will
			// parse later.
			PlayerPrefs.SetString ("ks_gas_time", DateTime.Now + "");
			string tisofar = PlayerPrefs.GetString ("ks_gas_time", "11/14/2014 2:00:00 PM");
			then = DateTime.Parse (tisofar);
			StartCoroutine("UpdateLabel");
			tankFull = false;
		}
		else
		{
			tankFull = true;
		}
		
		return tankFull;
	}

	public bool IsTankFull()
	{
		return gasBar.actualValue < Constant.MAX_GAS_VALUE ? false : true;
	}
	
	public void SetFullTank()
	{
		StopCoroutine("UpdateLabel");
		gasBar.SetFullTank ();
	}
	
	/// <summary>
	/// On regaining focus, the gas bar is reinitialised and Start reruns so time spent away is
	/// credited. Losing focus stops the countdown.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) 
	{
		if(focusStatus)
		{
			gasBar.Awake();
			gasBar.Start();
			
			Start();
		}
		else
		{
			StopCoroutine("UpdateLabel");
		}
	}
}
