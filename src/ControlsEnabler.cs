/*
 * Shows or hides its GameObject; with hasTween set, hiding plays the UIPlayTween in reverse and
 * deactivates only after it finishes.
 */
using UnityEngine;

public class ControlsEnabler : MonoBehaviour {
	public bool hasTween;
	UIPlayTween player;

	void Start(){
		if (hasTween) {
			player = gameObject.GetComponent<UIPlayTween>();		
		}
	}

	public void Enable(){
		if (hasTween) {
			gameObject.SetActive(true);
		} else {
			gameObject.SetActive(true);
		}
	}

	public void Disable(){
		if (hasTween) {
			player.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			player.Play(false);
		} else {
		    gameObject.SetActive(false);
		}
	}


}
