/*
 * Fades this object's material to transparent through a coroutine started by fadeArrow, then
 * destroys the whole GameObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArrowScript : MonoBehaviour {

	bool fade = false; 
	bool fading = false;
	public Vector3 worldPoint;
	
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void fadeArrow(){
		this.fade = true;
		StartCoroutine(fader());
	}
	
	public virtual IEnumerator fader()
	{
		fading = true;
		var speed = 0.045f;
		while(gameObject.renderer.material.color.a>0)
		{
			var alpha = gameObject.renderer.material.color.a;
			alpha -= speed;
			var color = gameObject.renderer.material.color;
			color.a = alpha;
			gameObject.renderer.material.color = color;
			// Waiting 0.001 s still yields at least one frame, so alpha drops 0.045 per frame:
			// from 1.0 it takes 23 steps to pass zero.
			yield return new WaitForSeconds(0.001f);
		}

		SelfDestroy();

	}
	
	public virtual void SelfDestroy()
	{
		Destroy(this.gameObject);
	}
}
