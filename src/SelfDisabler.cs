/*
 * Deactivates its own game object whenever Disable is called.
 */
using UnityEngine;

public class SelfDisabler : MonoBehaviour {

	public void Disable() {
		gameObject.SetActive(false);
	}
}
