/*
 * Play raises the rain and starts two coroutines that run side by side. PlayScene enables the
 * fader, waits for its duration, then starts the position tween and shows the explosion and panda.
 * The white screen starts durationZoom + 1 seconds later. Lightning fires two seconds after Play.
 */
using UnityEngine;
using System.Collections;


public class LabBreakOut : MonoBehaviour
{
		public float durationZoom = 9.0f;
		public Transform rain;
		public GameObject explosion;
		public GameObject panda;
		public iTween.EaseType zoomType;
		public TweenAlpha fader;
		public TweenAlpha whiteScreen;
		public TweenPosition tweener;
		public UIPlayTween lightning;

		void  Awake()
		{
		}

		public void  Play()
		{
				//rain raises from the floor
				rain.localPosition = new Vector3 (rain.localPosition.x, rain.localPosition.y + 100f, rain.localPosition.z);
				StartCoroutine ("PlayScene");
				StartCoroutine ("Lightning");
		}

		IEnumerator  PlayScene()
		{
				//Fader fades out
				fader.enabled = true;
				yield return new WaitForSeconds (fader.duration);
				tweener.enabled = true;
				explosion.SetActive (true);
				panda.SetActive (true);
				// With the default durationZoom of 9, the white screen starts 10 seconds after the
				// tween.
				yield return new WaitForSeconds (durationZoom);
				yield return new WaitForSeconds (1f);
				whiteScreen.enabled = true;
		}

		IEnumerator  Lightning()
		{
				yield return new WaitForSeconds (2);
				lightning.Play (true);
		}

}
