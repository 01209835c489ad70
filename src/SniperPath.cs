/*
 * PlayScene moves this object along the "SniperAim" path and switches to the "SniperShot" path one
 * second before the aim time ends. Halfway through the shot it shows pandaShot. A second later it
 * shows pandaSleeping and starts both falling tweens. Halfway through the fall it plays the fader
 * back over 0.6 seconds.
 */
using UnityEngine;
using System.Collections;

public class SniperPath : MonoBehaviour
{
		public iTween.EaseType aimType;
		public float durationAim = 9.0f;
		public float durationShot = .5f;
		public SpriteRenderer panda;
		public TweenAlpha fader;
		public Sprite pandaShot;
		public Sprite pandaSleeping;
		public TweenRotation pandaFalling1;
		public TweenPosition pandaFalling2;

		public void  Play()
		{
				StartCoroutine ("PlayScene");
		}
		
		IEnumerator PlayScene()
		{
				//Fader fades out
				fader.enabled = true;
				iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("SniperAim"), 
				                                        "time", durationAim, 
						"easeType", aimType));
				// With the default of 9, the shot path starts 8 seconds in, which is one second
				// before the aim path's time is up.
				yield return new WaitForSeconds (durationAim - 1);
				iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("SniperShot"), 
				                                        "time", durationShot, 
				                                        "easeType", iTween.EaseType.easeInOutSine));
				// Half the shot time, which is 0.25 s with the default durationShot.
				yield return new WaitForSeconds (durationShot / 2);
				//Panda Shot
				panda.sprite = pandaShot;
				yield return new WaitForSeconds (1);
				//Panda Sleeping
				panda.sprite = pandaSleeping;
				pandaFalling1.enabled = true;
				pandaFalling2.enabled = true;
				//Panda Falling into the lab!
				yield return new WaitForSeconds (pandaFalling1.duration / 2);
				// Set before PlayReverse so that the fade back takes 0.6 s.
				fader.duration = 0.6f;
				fader.PlayReverse();
		}
}
