/*
 * Switches the speedometer dial and needle between normal and blue sprites, and can hide the dial,
 * the needle and the gas bar. Start caches this object's SpriteRenderer, so BlueModeOn,
 * BlueModeOff and Disable depend on Start having run.
 */
using System;
using UnityEngine;
[Serializable]
public class Speedometer : MonoBehaviour
{
	private RunningEffect run;
	private bool locating;
	private SpriteRenderer sr;
	public StateManagerJS stateManager;
	public float initialZ;
	public Sprite normalNeedle;
	public Sprite normalSpeedometer;
	public Sprite blueNeedle;
	public Sprite blueSpeedometer;
	public SpriteRenderer needle;
	public GameObject needleGO;
	public GameObject gasBar;
	public Speedometer()
	{
		locating = true;
	}
	public virtual void Start()
	{
		sr = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
		run = (RunningEffect)Camera.main.GetComponent(typeof(RunningEffect));
	}
	public virtual void Update()
	{
	}
	public virtual void StopLocating()
	{
		locating = false;
	}
	public virtual void DoNothing()
	{
	}
	/// <summary>
	/// The gas bar stays visible when the state manager reports that the tutorial has been
	/// launched.
	/// </summary>
	public virtual void Disable()
	{
		sr.enabled = false;
		needleGO.SetActive(false);
		if( !(stateManager.tutorialLaunched) )
		{
			DisableGasBar();
		}
	}
	public virtual void DisableGasBar()
	{
		gasBar.SetActive(false);
	}
	public virtual void BlueModeOn()
	{
		sr.sprite = blueSpeedometer;
		needle.sprite = blueNeedle;
	}
	public virtual void BlueModeOff()
	{
		sr.sprite = normalSpeedometer;
		needle.sprite = normalNeedle;
	}
}
