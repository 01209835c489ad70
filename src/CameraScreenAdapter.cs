/*
 * Plays a trailer made of Scene objects and then loads nextScene. PlayVideo starts the PlayTrailer
 * coroutine, which waits for each Scene's Play coroutine in turn before the final delay. Awake
 * makes gravity point downward, and Start sets two player preferences.
 */
using UnityEngine;
using System.Collections;

public class CameraScreenAdapter : MonoBehaviour
{
    
		public string nextScene;
		public float delay;

		public Scene[] scenes;
    
		/// <summary>
		/// -1 plays every scene in array order, and any other value is used as an index into scenes
		/// to play only that one.
		/// </summary>
		public int testOnlyScene = -1;
    
		void  Awake()
		{
				// Keeps x and z and makes y negative, so an upward gravity points down again; for
				// example, a y of 9.81 becomes -9.81.
				Physics.gravity = new Vector3 (Physics.gravity.x, -Mathf.Abs (Physics.gravity.y), Physics.gravity.z);
		}

		IEnumerator  PlayTrailer()
		{
				if (testOnlyScene != -1) {
						yield return StartCoroutine (scenes [testOnlyScene].Play ());
						yield return new WaitForSeconds (delay);
				} else {
						foreach (Scene scene in scenes) {
								yield return StartCoroutine (scene.Play ());
						}
						yield return new WaitForSeconds (delay);
				}

				LoadNextScene ();
		}

		public void  LoadNextScene()
		{
				Application.LoadLevel (nextScene);
		}

		void Start()
		{
				PlayerPrefs.SetInt ("ks_tutorial", 1); //To avoid the explanation in the race of the tutorial
				PlayerPrefs.SetInt ("ks_controls_visible", 0); // To avoid show controls in race
		}

		public void  PlayVideo()
		{
				StartCoroutine ("PlayTrailer");
		}
    
		void  Update()
		{
    
		}
}
