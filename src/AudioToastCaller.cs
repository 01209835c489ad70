/*
 * When the enabled flag is set, waits five seconds after start, hides the sprite and shows the
 * toast with a random reference key. Four seconds later it fades the toast and restores the
 * sprite.
 */
using UnityEngine;
using System.Collections;

public class AudioToastCaller : MonoBehaviour {

	public GameObject tc;
	public int maxAudioReferences;
	public UISprite renderer;
	public bool enabled = true;

	void Start () {
		if (enabled) {
			StartCoroutine ("AudioToastShower");
		}
	}

	IEnumerator AudioToastShower(){
		yield return new WaitForSeconds(5);
		renderer.alpha = 0f;
		tc.SetActive (true);
		// Random.Range on ints excludes the upper bound, so with maxAudioReferences 3 the key is
		// reference_0, reference_1 or reference_2.
		tc.GetComponent<ToastController> ().keyString = "reference_" + Random.Range (0, maxAudioReferences);
		tc.GetComponent<ToastController> ().Initialize ();
		yield return new WaitForSeconds(4);
		tc.GetComponent<ToastController> ().FadeOut ();
		renderer.alpha = 1f;
	}
}
