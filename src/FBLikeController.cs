/*
 * Hides its button permanently after one click, by saving a flag in PlayerPrefs and checking it on
 * every start.
 */
using UnityEngine;

public class FBLikeController : MonoBehaviour {
	
	private int clicked;
	
	void Start () {
		clicked = PlayerPrefs.GetInt ("ks_fbliked", 0);
		
		if (clicked == 1){
			this.gameObject.SetActive(false);
		}
	}

	public void OnClick(){
		clicked = 1;
		PlayerPrefs.SetInt ("ks_fbliked", clicked);
		
		this.gameObject.SetActive (false);
	}
}
