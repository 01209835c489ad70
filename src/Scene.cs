/*
 * Play is a coroutine that callers yield on. It activates this object and its elements, sends
 * messageCall to every actor, and waits duration seconds. Then it turns the object and its
 * elements off again, while the actors stay active.
 */
using UnityEngine;
using System.Collections;

public class Scene : MonoBehaviour 
{
		public float duration;
		public GameObject[] actors;
		public GameObject[] sceneElements;
		public string messageCall = "Play";

		void  Start()
		{
		}
		
		/// <summary>
		/// The caller's coroutine resumes only after duration has passed.
		/// </summary>
		public IEnumerator Play()
				{
						gameObject.SetActive (true);
						foreach (GameObject element in sceneElements) {
								element.SetActive (true);
						}
						foreach (GameObject actor in actors) {
								actor.SendMessage (messageCall);
						}
						yield return new WaitForSeconds (duration);
						gameObject.SetActive (false);
							foreach (GameObject element in sceneElements) {
							element.SetActive (false);
					}
			}
}
