/*
 * Each frame, pins this object near the top centre of the screen by turning a screen point into a
 * world position through the main camera. setOffset moves that point 10 pixels right and 10 down,
 * and pushes its depth a little further back.
 */
using System;
using UnityEngine;
[Serializable]
public class CenterCountdown : MonoBehaviour
{
	private RunningEffect run;
	private bool offset = false;
	public virtual void Start()
	{
		run = (RunningEffect)Camera.main.GetComponent(typeof(RunningEffect));
	}
	public virtual void Update()
	{
		centerCountdown();
	}
	/// <summary>
	/// x is the screen middle minus the sprite width. y sits a tenth of the height below the top,
	/// using integer division, so a 1080-high screen gives 1080 - 108 = 972.
	/// </summary>
	public virtual void centerCountdown()
	{
		Vector3 screenPosition = default(Vector3);
		if( offset )
		{
			screenPosition = new Vector3((Screen.width / 2) - GameElements.getSpriteWidth(gameObject) + 10, Screen.height - (Screen.height / 10) - 10, 5.1f);
		}
		else
		{
			screenPosition = new Vector3((Screen.width / 2) - GameElements.getSpriteWidth(gameObject), Screen.height - (Screen.height / 10), 5);
		}
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
		gameObject.transform.position = worldPosition;
	}
	public virtual void setOffset( bool b )
	{
		offset = b;
	}
}
