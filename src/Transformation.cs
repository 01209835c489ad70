/*
 * Awake caches the tween and renderer components from the assigned objects, so PlayTransformation
 * must run after it. PlayScene starts the yellow background tween. At 0.5 s it starts the
 * injection tween, lightning and the reflection particles, and at 0.8 s it shows the first panda
 * face. It fires lightning again at 5 s. At 5.1 s it hides the injection, the background and the
 * face.
 */
using UnityEngine;
using System.Collections;

public class Transformation : MonoBehaviour {
	
		public UIPlayTween lightning;
		public GameObject injectionGo;
		public GameObject yellowBgGo;
		TweenPosition yellowBg;
		TweenPosition injection;
	
		public GameObject panda;
		public ParticleSystem reflection;
		public TweenAlpha background;
		public UIPlayTween pandaTransformed;
		UIPlayTween pandaFader;

		public Sprite[] pandaFaces;

		SpriteRenderer pandaRenderer;

		public void Awake()
		{
				injection = injectionGo.GetComponent<TweenPosition> ();
				yellowBg = yellowBgGo.GetComponent<TweenPosition> ();
				pandaFader = panda.GetComponent<UIPlayTween> ();
				pandaRenderer = panda.GetComponent<SpriteRenderer> ();
		}

		public void PlayTransformation ()
		{
				StartCoroutine ("PlayScene");
		}

		IEnumerator PlayScene ()
		{
				yellowBg.enabled = true;
				yield return new WaitForSeconds (0.5f);
				injection.enabled = true;
				//Lightning effect
				lightning.Play (true);
				reflection.Play ();

				yield return new WaitForSeconds (0.3f);
				// pandaFaces needs at least one element.
				ShowPandaFace (pandaFaces [0]);
				yield return new WaitForSeconds (4.2f);
				lightning.Play (true);
				yield return new WaitForSeconds(0.1f);
				injectionGo.SetActive (false);
				yellowBgGo.SetActive (false);
				HidePandaFace ();
		}

		void ShowPandaFace (Sprite sprite)
		{
				// Full alpha shows the face. HidePandaFace only sets alpha to zero, so the sprite
				// stays assigned to the renderer.
				pandaRenderer.color = new Color (1f, 1f, 1f, 1f);
				pandaRenderer.sprite = sprite;
		}

		void HidePandaFace ()
		{
				pandaRenderer.color = new Color (1f, 1f, 1f, 0f);
		}
}
