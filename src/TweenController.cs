/*
 * Groups a position tween, a scale tween and a collider. PlayCrashTween, only on an active object,
 * waits 2 seconds and plays both tweens forward. The other methods hide the object or switch the
 * collider.
 */
using UnityEngine;
using System.Collections;

public class TweenController : MonoBehaviour 
{
	public TweenPosition position;
	public TweenScale scale;
	public BoxCollider coll;

	public void PlayCrashTween()
	{
		if(this.gameObject.activeSelf)
			StartCoroutine("PlayTweens");
	}

	private IEnumerator PlayTweens()
	{
		yield return new WaitForSeconds(2);
		position.PlayForward ();
		scale.PlayForward ();
	}

	public void Disable()
	{
		this.gameObject.SetActive(false);
	}

	public void DisableCollider()
	{
		coll.enabled = false;
	}

	public void EnableCollider()
	{
		coll.enabled = true;
	}
}
