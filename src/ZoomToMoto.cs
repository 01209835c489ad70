/*
 * Play moves this object along the "ZoomToMoto" iTween path over durationZoom seconds with the
 * aimType ease. The coroutine then only waits durationZoom - 1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ZoomToMoto : MonoBehaviour
{
		public iTween.EaseType aimType;
		public float durationZoom = 9.0f;
	
		public void  Play()
		{
				StartCoroutine ("PlayScene");
		}
	
		IEnumerator PlayScene()
		{
				iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("ZoomToMoto"), 
				                                        "time", durationZoom , 
						"easeType", aimType));
				yield return new WaitForSeconds (durationZoom - 1);
		}
}
