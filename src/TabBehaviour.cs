/*
 * Slides a set of tab objects sideways on click and shows a left or right arrow for the open
 * state. Opening moves the tabs left and closing moves them right, in 0.1 steps every 0.01
 * seconds. In landscape only the first tab moves. Restore only resets the flag, so the arrow reads
 * closed without any tab moving.
 */
using UnityEngine;
using System.Collections;

public class TabBehaviour : MonoBehaviour {
	
	public GameObject[] tabs;
	public GameObject dimmer;
	public float xDifference;
	
	private bool isOpened;
	private UISprite mySprite;

	void Start () {
		mySprite = this.gameObject.GetComponent<UISprite> ();
	}

	void Update () {
		// The sprite is set from isOpened every frame, so changing the flag is enough to change
		// the arrow.
		if (isOpened) {
			mySprite.spriteName = "tab_iconRight";
		} else {
			mySprite.spriteName = "tab_iconLeft";
		}
	}

	void OnClick() {
		toggleTab ();
	}

	void toggleTab(){
		if (isOpened) {
			StartCoroutine(closeTab());
			isOpened = false;
		} else {
			StartCoroutine(openTab());
			// The flag flips as the slide starts, so a click during a slide starts the reverse
			// slide alongside it.
			isOpened = true;
		}
	}

	public void Restore(){
		isOpened = false;
	}
	
	IEnumerator closeTab(){
		float cont = 0;
		GameObject[] usable = tabs;
		string scrOrient = PlayerPrefs.GetString ("ks_orientation", "Portrait");
		if (scrOrient == "Landscape") {
			GameObject onlyTab = tabs[0];
			usable = new GameObject[1]{onlyTab};
		} else {
			usable = tabs;
		}

		// cont grows by 0.1 per tab moved, so the distance scales with the tab count. Example:
		// xDifference 2 with three tabs gives xDiff 6, about 20 rounds, moving each tab about 2
		// units.
		float xDiff = xDifference * usable.Length;

		while (cont < xDiff) {
			foreach (GameObject tab in usable) {
				float newX = tab.transform.position.x + 0.1f;
				tab.transform.position = new Vector3(newX, tab.transform.position.y, tab.transform.position.z);
				cont += 0.1f;
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	IEnumerator openTab(){
		float cont = 0;
		GameObject[] usable = tabs;
		string scrOrient = PlayerPrefs.GetString ("ks_orientation", "Portrait");
		if (scrOrient == "Landscape") {
			GameObject onlyTab = tabs[0];
			usable = new GameObject[1]{onlyTab};
		} else {
			usable = tabs;
		}
		
		float xDiff = xDifference * usable.Length;
		
		while (cont < xDiff) {
			foreach (GameObject tab in usable) {
				float newX = tab.transform.position.x - 0.1f;
				tab.transform.position = new Vector3(newX, tab.transform.position.y, tab.transform.position.z);
				cont += 0.1f;
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
}
