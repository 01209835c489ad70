/*
 * Shows an edge arrow for a limited time: Initialize starts the child Background blink and
 * schedules the fade-out, while Update keeps placing the arrow at the screen edge until
 * StopLocating clears locating.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Arrows : MonoBehaviour {
	public bool left;
	private int numArrows;
	private bool locating;
	private RunningEffect run;
	
	public Arrows() {
		this.numArrows = 5;
	}
	
	public virtual void Initialize () {
		locating = true;
		((ArrowBackground)this.transform.Find("Background").GetComponent(typeof(ArrowBackground))).Initialize();
		run = (RunningEffect)Camera.main.GetComponent(typeof(RunningEffect));
		StartCoroutine(selfDestroy(3.5f));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(locating)
			locateArrow();
	}
	
	public virtual void locateArrow() {
		// Works in screen pixels, one sprite width in from the chosen edge at half height, then
		// converts to world space 5 units from the camera; on a 1080-pixel screen with width 100
		// the right arrow sits at x 980.
		float _x;
		
		if(left) {
			_x = GameElements.getSpriteWidth(this.gameObject);
		} else {
			_x = Screen.width - GameElements.getSpriteWidth(this.gameObject);
		}
		
		var camPos = new Vector3(_x, (Screen.height/2), 5);
		
		var target = Camera.main.ScreenToWorldPoint(camPos);
		this.gameObject.transform.position = target;
	}
	
	public virtual void StopLocating() {
		locating = false;
	}
	
	public virtual IEnumerator selfDestroy(float seconds) {
		// Waits the given delay (3.5 s from Initialize), then lowers alpha by 0.1 every 0.1 s
		// until it is zero and destroys the arrow.
		yield return new WaitForSeconds(seconds);
      	float alpha = 0.1f;
      	while (this.gameObject.renderer.material.color.a > 0) {
	       Color c = this.gameObject.renderer.material.color;
	       c.a = this.gameObject.renderer.material.color.a - alpha;
	       this.gameObject.renderer.material.color = c;
	       yield return new WaitForSeconds(.1f);
	    }
      
	    Destroy(this.gameObject);
	}
	
	public virtual void Main() {}
}
