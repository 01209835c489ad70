/*
 * Play starts the fade while this object follows the "ZoomIn" iTween path for durationZoom
 * seconds. After that it plays the fade back. A parallel coroutine fires lightning at 1 s and at
 * 4.5 s.
 */
using UnityEngine;
using System.Collections;


public class LabFirstZoom : MonoBehaviour
{
		public float durationZoom = 9.0f;
		public iTween.EaseType zoomType;
		public TweenAlpha fader;
		public UIPlayTween lightning;

		public void  Play()
		{
				StartCoroutine ("PlayScene");
				StartCoroutine ("Lightning");
		}

		IEnumerator PlayScene()
		{
				//Fader fades out
				fader.enabled = true;
				iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("ZoomIn"), 
				                                        "time", durationZoom, 
						"easeType", zoomType));
				yield return new WaitForSeconds (durationZoom);
				// The duration is set before PlayReverse so that the fade back uses 0.6 s, not the
				// duration the fader was set up with.
				fader.duration = 0.6f;
				fader.PlayReverse();
		}

		IEnumerator Lightning()
		{
				//First Lightning
				yield return new WaitForSeconds(1);
				lightning.Play(true);

				//Second Lightning
				yield return new WaitForSeconds(3.5f);
				lightning.Play(true);
		}
}
