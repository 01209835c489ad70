using System;
using System.Collections;
using UnityEngine;

public class VungleAds : MonoBehaviour
{
		public VideoGasManager videoManager;
		public string androidID = "YOUR_VUNGLE_ANDROID_APP_ID";
		public string iosID = "YOUR_VUNGLE_IOS_APP_ID";
		public string sceneNameForDebuggingPurposes = string.Empty;

		private Action adStartedHandler;
		private Action<AdFinishedEventArgs> adFinishedHandler;
		private Action<bool> adPlayableHandler;

		void Awake ()
		{
				// Initialises once per process, and only when Vungle is enabled.
				if (!Vungle.isInitialized && VideoGasManager.vungleEnabled) {
								Vungle.init (androidID, iosID);
				}

				// Each Awake adds another set of handlers to the static events; clearEventHandlers
				// removes only this instance's set.
				if (VideoGasManager.vungleEnabled) {
						initializeEventHandlers ();
				}
		}

		/// <summary>
		/// Picks a reward, then after 20 s reports a completed video through the other ad path,
		/// without showing any ad.
		/// </summary>
		IEnumerator TestOnVideoEnd() {
				videoManager.SetRandomTypeOfReward();
				yield return new WaitForSeconds(20f);
				Debug.LogError("TestOnVideoEnd");
				videoManager.OnVideoEndUADS(true);
		}

		///<summary>
		///Add any listeners you want called when an ad starts and closes!
		/// These listeners will return information about how long the ad was watched and if it is a
		/// Incentivized.  Make sure you update your reward values according to the multiplier if one is set for the placement!
		///</summary>                                                    
		private void initializeEventHandlers ()
		{
				adStartedHandler = () => {
						DebugLog ("Ad event is starting!  Pause your game  animation or sound here.");
				};
				adFinishedHandler = (AdFinishedEventArgs finishedStatus) => {
					// Every finished ad is forwarded, whatever its status, and videoManager
					// decides on the reward.
					videoManager.OnVideoEndVungle(finishedStatus);
				};
				adPlayableHandler = (bool videoReady) => {
						// The log line runs for both true and false; videoReady is passed on
						// unchanged.
						DebugLog ("An ad has been cached for viewing!");
					videoManager.VungleVideoLoaded(videoReady);
				};
				Vungle.onAdStartedEvent += adStartedHandler;
				Vungle.onAdFinishedEvent += adFinishedHandler;
				Vungle.adPlayableEvent += adPlayableHandler;
		}

		///<summary>
		/// If you added listeners to a scene that is unloaded, make sure to remove your event handlers!
		///</summary>
		public void clearEventHandlers ()
		{
				// Uses the same flag as registration, so it removes the same delegates assigned in
				// initializeEventHandlers.
				if (VideoGasManager.vungleEnabled) {

						Vungle.onAdStartedEvent -= adStartedHandler;
						Vungle.onAdFinishedEvent -= adFinishedHandler;
						Vungle.adPlayableEvent -= adPlayableHandler;
				}
		}		
		
		private void DebugLog (string str)
		{
				// The prefix tells which scene's instance logged the event.
				Debug.Log (sceneNameForDebuggingPurposes + ": " + str);
		}

}
