// Stand-in for the rewarded-video ad services Unity Ads, Vungle and Chartboost (not rebuilt): a video
// is always ready and, when shown, finishes at once as watched (Unity Ads on the next frame), calling back
// through each SDK's callback or events.
using System;
using System.Collections.Generic;
using UnityEngine;

// The game subscribes to events these stand-ins never raise.
#pragma warning disable CS0067

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Test hook: the result every shown video ends with (Finished by default).</summary>
		public static ShowResult NextResultForTest = ShowResult.Finished;

		public static bool isSupported
		{
			get { return true; }
		}

		/// <summary>
		/// Only logs the id and ignores testMode in this stub, while the real Unity Ads call starts
		/// the SDK.
		/// </summary>
		public static void Initialize(string appId, bool testMode = false)
		{
			Debug.Log("Advertisement.Initialize " + appId);
		}

		public static bool IsReady(string zoneId = null)
		{
			return true;
		}

		/// <summary>The video plays for one frame, as a real one runs on while the game goes on, then reports
		/// its result.</summary>
		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			ShowResult result = NextResultForTest;
			Debug.Log("Advertisement.Show " + zoneId + " -> " + result);
			if (options != null && options.resultCallback != null)
				new GameObject("AdVideo").AddComponent<AdVideo>().onEnd = () => options.resultCallback(result);
		}
	}

	/// <summary>The video on screen: it ends, and calls back, on its first frame.</summary>
	public class AdVideo : MonoBehaviour
	{
		internal Action onEnd;

		void Update()
		{
			Destroy(gameObject);
			onEnd();
		}
	}
}

public class AdFinishedEventArgs : EventArgs
{
	public bool IsCompletedView { get; set; }
}

public static class Vungle
{
	public static event Action onAdStartedEvent;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<bool> adPlayableEvent;

	public static bool isInitialized { get; private set; }

	public static void init(string androidAppId, string iosAppId)
	{
		Debug.Log("Vungle.init " + androidAppId);
		isInitialized = true;
	}

	public static bool isAdvertAvailable()
	{
		return true;
	}

	/// <summary>
	/// The options are ignored and both events fire before this call returns, whereas the real
	/// Vungle SDK plays the ad first and raises them later.
	/// </summary>
	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		Debug.Log("Vungle.playAdWithOptions");
		if (onAdStartedEvent != null)
			onAdStartedEvent();
		if (onAdFinishedEvent != null)
			onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true });
	}
}

namespace ChartboostSDK
{
	public enum CBImpressionError { Internal, NoAdFound, NetworkFailure }

	public enum CBClickError { Internal, UriInvalid }

	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		private readonly string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		/// <summary>
		/// A fixed reward of 1 is reported here, while the real SDK reports the amount configured
		/// for the app.
		/// </summary>
		private const int Reward = 1;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
		public static event Action<CBLocation> didDismissMoreApps;
		public static event Action<CBLocation> didCloseMoreApps;
		public static event Action<CBLocation> didClickMoreApps;
		public static event Action<CBLocation> didCacheMoreApps;
		public static event Func<CBLocation, bool> shouldDisplayMoreApps;
		public static event Action<CBLocation> didDisplayMoreApps;

		public static event Action<CBLocation, CBClickError> didFailToRecordClick;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;

		public static event Action<CBLocation> didCacheInPlay;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;

		public static event Action didPauseClickForConfirmation;

		public static event Action<CBLocation> willDisplayVideo;

		public static void setShouldPauseClickForConfirmation(bool shouldPause)
		{
		}

		/// <summary>
		/// Empty in this stub, while the real call turns automatic caching of ads on or off.
		/// </summary>
		public static void setAutoCacheAds(bool autoCache)
		{
		}

		/// <summary>
		/// Raises didCacheRewardedVideo before returning, while the real SDK loads the video over
		/// the network and raises it later, or reports a load failure instead.
		/// </summary>
		public static void cacheRewardedVideo(CBLocation location)
		{
			if (didCacheRewardedVideo != null)
				didCacheRewardedVideo(location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return true;
		}

		/// <summary>Shows and completes at once: willDisplayVideo, didDisplayRewardedVideo,
		/// didCompleteRewardedVideo, didDismissRewardedVideo, didCloseRewardedVideo (unless
		/// shouldDisplayRewardedVideo says no).</summary>
		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("Chartboost.showRewardedVideo " + location);
			if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location))
				return;
			if (willDisplayVideo != null)
				willDisplayVideo(location);
			if (didDisplayRewardedVideo != null)
				didDisplayRewardedVideo(location);
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo(location, Reward);
			if (didDismissRewardedVideo != null)
				didDismissRewardedVideo(location);
			if (didCloseRewardedVideo != null)
				didCloseRewardedVideo(location);
		}
	}
}
