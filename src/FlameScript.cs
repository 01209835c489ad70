/*
 * Plays this object's particle system when Play is called, but only if parent is active, and then
 * replays it every interval seconds in an endless coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlameScript : MonoBehaviour {
	public float interval;
	public GameObject parent;
	
	// Use this for initialization
	public virtual void Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		
	}
	
	public virtual void Play() {
		if(parent.active) {
			this.particleSystem.Play();
			
			StartCoroutine(fireSpitter());
		}
	}
	
	public virtual IEnumerator fireSpitter() {
		while(true) {
			yield return new WaitForSeconds(interval);
			this.particleSystem.Play();
		}
	}
	
	public virtual void Main(){}
}
