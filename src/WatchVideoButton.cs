/*
 * On click, runs the configured event delegates. It then mutes music and sound through the race
 * audio controller or the main-menu one, chosen by onRaceScene.
 */
using UnityEngine;
using System.Collections.Generic;

public class WatchVideoButton : MonoBehaviour
{
		public bool onRaceScene;
		public List<EventDelegate> onClickActions;

		// Use this for initialization
		void Start ()
		{
		}

		void OnClick ()
		{
				EventDelegate.Execute (onClickActions);
				if (onRaceScene) {
						GameAudioController.MuteMusic ();
						GameAudioController.MuteSound ();
				} else {
						MainMenuAudioController.MuteMusic ();
						MainMenuAudioController.MuteSound ();
				}
		}
}
