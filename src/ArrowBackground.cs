/*
 * Blinks this object once and then removes it: Initialize starts a coroutine that lowers the
 * material alpha until it reaches zero, raises it until it reaches one, lowers it to zero again
 * and then destroys the game object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArrowBackground : MonoBehaviour {
	public virtual void Initialize () {
		StartCoroutine(blinkControls());
	}
	
	public virtual IEnumerator blinkControls() {
      // Each step changes alpha by 0.1 and waits 0.09 s, so from full opacity one fade takes about
      // ten steps, roughly 0.9 s.
      float alpha = 0.1f;
      while (this.gameObject.renderer.material.color.a > 0) {
         Color c = this.gameObject.renderer.material.color;
         c.a = this.gameObject.renderer.material.color.a - alpha;
         this.gameObject.renderer.material.color = c;
         yield return new WaitForSeconds(.09f);
      }
      
      while (this.gameObject.renderer.material.color.a < 1) {
         Color c = this.gameObject.renderer.material.color;
         c.a = this.gameObject.renderer.material.color.a + alpha;
         this.gameObject.renderer.material.color = c;
         yield return new WaitForSeconds(.09f);
      }
      
      while (this.gameObject.renderer.material.color.a > 0) {
         Color c = this.gameObject.renderer.material.color;
         c.a = this.gameObject.renderer.material.color.a - alpha;
         this.gameObject.renderer.material.color = c;
         yield return new WaitForSeconds(.09f);
      }
      
      Destroy(this.gameObject);
   }
	
	public virtual void Main() {}
}
