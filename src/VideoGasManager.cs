/*
 * Shows rewarded video ads through Chartboost, Vungle or Unity Ads and grants the reward chosen
 * beforehand. Start caches a Chartboost video and starts UnlockWhenCached, which polls each second
 * until an enabled network past its delay is ready, sets uAds, vAds or cAds and enables the
 * button. An OpenRewardVideoFor method stores the reward type and PlayRewardedVideo shows the ad;
 * network callbacks then call OnVideoSuccess, which pays the reward and fills a popup, and
 * OnVideoEnd, which fires onVideoEnd and restarts audio. Chartboost events are subscribed in
 * OnEnable and removed in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class VideoGasManager : MonoBehaviour {
	public GasTimerGame gas;
	public GasTimer gasMenu; 
	public UAds unityAds;
	public bool isThisMainMenuScene;
	public List<GameObject> extraButtons;
	public int numGasBarsReward=1;
	public int numCoinsRewarded=10;
	public int numMultiplierToCoins=2;
	public GameObject button;	
	public int secondsBeforeUnityAds =5;
	public BoxCollider collider;
	public GameObject videoIcon;
	public GameObject loadingObject;
	public CoinCounter cc;
	public PopUpCaller popUp;
	public LabelManager label;
	/// <summary>
	/// Static, so these network switches are shared by every instance and keep their values across
	/// scene loads; VungleVideoLoaded can turn unityAdsEnabled on at run time.
	/// </summary>
	public static bool chartboostEnabled = true;
	public static bool unityAdsEnabled = true;
	public static bool vungleEnabled = false;
	public int secondsBeforeChartBoost;
	public int secondsBeforeVungle;
	public List<EventDelegate> onVideoEnd;
	public List<EventDelegate> onCoinReward;
	public List<EventDelegate> onMultiplierReward;
	public List<EventDelegate> onGasReward;
	
	/// <summary>
	/// autocache and activeAgeGate are handed to Chartboost in Start, the show flags are returned
	/// by the shouldDisplay callbacks, and delegateHistory holds the AddLog entries.
	/// </summary>
	bool autocache = true;
	List<string> delegateHistory;
	bool activeAgeGate;
	bool showInterstitial;
	bool showMoreApps;
	bool showRewardedVideo = true;
	/// <summary>
	/// Set by the last OpenRewardVideoFor call and read by OnVideoSuccess when the ad callback
	/// arrives, so another call in between changes what is granted.
	/// </summary>
	TypeOfReward type;
	/// <summary>
	/// Number of checks UnlockWhenCached has made, compared with each network's delay.
	/// </summary>
	int cont;
	bool videoLoaded;
	[HideInInspector]
	public bool uAds,vAds,cAds;


	/// <summary>
	/// Pairing this with the removals in OnDisable keeps the static Chartboost events from calling
	/// into a disabled component.
	/// </summary>
	void OnEnable () {
		SetupDelegates();
	}
	
	/// <summary>
	/// delegateHistory has to exist before AddLog runs, and the readiness flags start false so the
	/// button waits for the first successful poll.
	/// </summary>
	void Start(){
		cont=0;
		videoLoaded = false;
		uAds = false;
		cAds = false;
		vAds = false;
		delegateHistory = new List<string>();
		Chartboost.setShouldPauseClickForConfirmation(activeAgeGate);
		Chartboost.setAutoCacheAds(autocache);
		ToggleLoadingIcon();
	}

	public void ToggleLoadingIcon(){
		LoadInCacheRewardVideo();
		StartCoroutine("UnlockWhenCached");
	}

	/// <summary>
	/// Vungle load callback: a loaded video makes the button usable at once; otherwise Unity Ads is
	/// switched on so the polling and PlayRewardedVideo can use it.
	/// </summary>
	public void VungleVideoLoaded(bool videoLoaded){
		vAds=videoLoaded;
		if (vAds) {
			EnableVideoButton();
		} 
		else {
			unityAdsEnabled=true;
		}
	}

	/// <summary>
	/// Makes the video button clickable and swaps the loading indicator for the video icon;
	/// videoLoaded then lets EnableIfReady show the extra buttons.
	/// </summary>
	void EnableVideoButton(){
		collider.enabled = true;
		videoIcon.SetActive(true);
		loadingObject.SetActive(false);
		RestartButton();
		videoLoaded = true;
	}

	/// <summary>
	/// Does nothing until a network has become ready.
	/// </summary>
	public void EnableIfReady(){
		if (videoLoaded) {
			foreach(GameObject extraButton in extraButtons){
				extraButton.SetActive(true);
			}
		}
	}

	public void DisableExtraButtons(){
		foreach(GameObject extraButton in extraButtons){
			extraButton.SetActive(false);
		}
	}

	/// <summary>
	/// Checks once a second in the order Chartboost, Vungle, Unity Ads and stops at the first
	/// network that is enabled, past its delay and ready. cont counts finished checks, so with
	/// secondsBeforeUnityAds at 5 Unity Ads is first tested on the sixth check, about six seconds
	/// in. While no network is ready the loop keeps running.
	/// </summary>
	IEnumerator UnlockWhenCached(){
		Debug.Log ("The video is not yet loaded");
		bool loaded = false;
		while (true) {
			yield return new WaitForSeconds (1);
			if (chartboostEnabled && cont>=secondsBeforeChartBoost && IsChartboostReady()) {
				cAds=true;
				loaded = true;
				break;
			}
			if (vungleEnabled && cont>=secondsBeforeVungle && Vungle.isAdvertAvailable()){
				vAds=true;
				loaded=true;
				break;
			}
			if (unityAdsEnabled && cont>=secondsBeforeUnityAds && unityAds.IsReady()){
				uAds=true;
				loaded=true;
				break;
			}
			cont++;
		}
		if (loaded) {
			Debug.Log("The video finished loading, button is enabled again");
			EnableVideoButton();
		}
	}
	
	/// <summary>
	/// Deactivating and then reactivating makes Unity run OnDisable and OnEnable on the button's
	/// components, so they pick up its new state.
	/// </summary>
	void RestartButton(){
		button.SetActive (false);
		button.SetActive (true);
	}

	public void LoadInCacheRewardVideo(){
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	public void OpenRewardVideoForGas(){
			type = TypeOfReward.Gas;
			PlayRewardedVideo();
	}

	public void OpenRewardVideoForMultiplier(){
		type = TypeOfReward.Multiplier;
		PlayRewardedVideo();
	}

	public void OpenRewardVideoForCoinsReward(){
		type = TypeOfReward.Coins;
		PlayRewardedVideo();
	}

	public void OpenRewardVideoForRandomReward(){
		SetRandomTypeOfReward ();
		PlayRewardedVideo();
	}

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so 0 to 2 maps onto Gas, Coins and
	/// Multiplier with equal chance.
	/// </summary>
	public void SetRandomTypeOfReward(){
		type = (TypeOfReward)Random.Range (0, 3);
	}

	/// <summary>
	/// Picks the first enabled network in the order Vungle, Unity Ads, Chartboost. Because of the
	/// else-if chain, a later network is not tried when an earlier one is enabled, so a false ready
	/// flag on that earlier network means no ad plays.
	/// </summary>
	void PlayRewardedVideo(){
		Debug.Log("Type of reward: "+type.ToString ());
		bool hasShowed = false;
		if (vungleEnabled && !hasShowed) {
			if (vAds){
				hasShowed=true;
				Vungle.playAdWithOptions(GetVungleParameters());
			}
		}
		else if (unityAdsEnabled && !hasShowed) {
			if (uAds){
				hasShowed=true;
				unityAds.ShowRewardedVideo();
			}
		}
		else if (chartboostEnabled) {
			if (cAds) {
				hasShowed=true;
				Chartboost.showRewardedVideo (CBLocation.Default);
			}
		}
	}

	/// <summary>
	/// Fixed option set passed to Vungle.playAdWithOptions on every play.
	/// </summary>
	Dictionary<string,object> GetVungleParameters(){
		Dictionary<string, object> options = new Dictionary<string, object> ();
		options.Add("incentivized", true);
		options.Add("orientation", false);
		options.Add("immersive", true);
		return options;
	}

	/// <summary>
	/// Called from each network's end or failure callback, with or without a reward;
	/// isThisMainMenuScene picks which audio controller is restarted.
	/// </summary>
	void OnVideoEnd(){
		Debug.Log ("OnVideoEnd");
		EventDelegate.Execute (onVideoEnd);
		if (isThisMainMenuScene) {
			MainMenuAudioController.InitializeMusic();
			MainMenuAudioController.InitializeSound();
		}
		else {
			GameAudioController.InitializeMusic();
			GameAudioController.InitializeSound();
		}
	}

	/// <summary>
	/// Pays the reward for the stored type and opens the popup at once; its text follows after a
	/// delay. Each message is built from a label prefix, the amount and a label suffix, so with
	/// numCoinsRewarded at 10 the coin text is video_coin_reward_1, then 10, then
	/// video_coin_reward_2.
	/// </summary>
	void OnVideoSuccess(){
		string labelText = string.Empty;
		switch (type) {
		case TypeOfReward.Gas:
			Debug.Log("OnVideoSuccess.TypeOfReward.Gas");
			ExecuteGasReward();
			labelText = label.GetLabel("video_gas_reward_1")+numGasBarsReward+label.GetLabel("video_gas_reward_2");
			popUp.Initialize();
			break;
		case TypeOfReward.Coins:
			Debug.Log("OnVideoSuccess.TypeOfReward.Coins");
			ExecuteCoinReward();
			labelText = label.GetLabel("video_coin_reward_1")+numCoinsRewarded+label.GetLabel("video_coin_reward_2");
			popUp.Initialize();
			break;
		case TypeOfReward.Multiplier:
			Debug.Log("OnVideoSuccess.TypeOfReward.Multiplier");
			ExecuteMultiplierReward();
			labelText = label.GetLabel("video_multiplier_reward_1")+numMultiplierToCoins+label.GetLabel("video_multiplier_reward_2");
			popUp.Initialize();
			break;
		}
		DisableExtraButtons();
		StartCoroutine(DelayedMessage(labelText));
		Debug.Log("OnVideoSuccess -- Completed");
	}

	/// <summary>
	/// Writes the text 0.3 seconds after OnVideoSuccess has called popUp.Initialize.
	/// </summary>
	IEnumerator DelayedMessage(string labelText){
		Debug.Log ("Delayed message: " + labelText);
		yield return new WaitForSeconds (0.3f);
		popUp.messageContainer.UpdateLabelWithPlaintext(labelText);
	}

	/// <summary>
	/// Adds numCoinsRewarded to the stored total, so 120 coins become 130 with the default of 10.
	/// </summary>
	void ExecuteCoinReward(){
		int tmpCoins = PlayerPrefs.GetInt("ks_coins",0);
		tmpCoins += numCoinsRewarded;
		PlayerPrefs.SetInt("ks_coins",tmpCoins);
		EventDelegate.Execute (onCoinReward);
	}

	/// <summary>
	/// Removes cc.coinCounter from the stored total and adds back cc.coinCounter times
	/// numMultiplierToCoins, a net gain of coinCounter times (multiplier minus 1). With 100 stored,
	/// a counter of 30 and a multiplier of 2: 100 - 30 + 60 = 130.
	/// </summary>
	void ExecuteMultiplierReward(){
		int tmpCoins = PlayerPrefs.GetInt("ks_coins",0);
		tmpCoins-=cc.coinCounter;
		int rewardCoins = cc.coinCounter*numMultiplierToCoins;
		tmpCoins+=rewardCoins;
		PlayerPrefs.SetInt("ks_coins",tmpCoins);
		EventDelegate.Execute (onMultiplierReward);
	}
	
	/// <summary>
	/// Uses the menu timer or the in-game timer depending on the scene. When the tank isn't full it
	/// calls IncreaseGasBar up to numGasBarsReward times and stops at the first call that returns
	/// true. onGasReward fires even when the tank was already full.
	/// </summary>
	void ExecuteGasReward(){
		bool result = false;
		if (isThisMainMenuScene) {
			if (!gasMenu.IsTankFull()){
				for(int i=0; i< numGasBarsReward; i++) {
					result=gasMenu.IncreaseGasBar ();
					if (result){
						break;
					}
				}
			}
		} 
		else {
			if (!gas.IsTankFull()){
				for(int i=0; i< numGasBarsReward; i++) {
					result=gas.IncreaseGasBar ();
					if (result){
						break;
					}
				}
			}
		}
		EventDelegate.Execute (onGasReward);
	}

	/// <summary>
	/// Vungle end callback: the reward is handled before the end handling, and finishedStatus is
	/// not read.
	/// </summary>
	public void OnVideoEndVungle(AdFinishedEventArgs finishedStatus){
		OnVideoSuccess();
		OnVideoEnd();
	}

	/// <summary>
	/// Unity Ads end callback: the reward is paid only when completed is true, while the end
	/// handling always runs.
	/// </summary>
	public void OnVideoEndUADS(bool completed){
		if (completed) {
			OnVideoSuccess();
		}
		OnVideoEnd();
	}

	public bool IsChartboostReady(){
		return Chartboost.hasRewardedVideo(CBLocation.Default);
	}
	
	public enum TypeOfReward {
		Gas,
		Coins,
		Multiplier
	};
	
	/// <summary>
	/// Every handler added here must be removed in OnDisable with the same method; otherwise each
	/// re-enable adds another subscription to the static events.
	/// </summary>
	void SetupDelegates() {
		// Listen to all impression-related events
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		
		// Listen to all impression-related events
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		
		// Listen to click-related events
		Chartboost.didFailToRecordClick += didFailToRecordClick;
		
		// Listen to video-related events
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		
		// Listen to InPlay-related events
		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		
		// Listen to age gate events
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		
		// Custom event (willDisplayVideo)
		Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	void OnDisable() {
		// Remove event handlers
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		
		// Remove event handlers
		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
		Chartboost.didClickMoreApps -= didClickMoreApps;
		Chartboost.didCacheMoreApps -= didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
		
		// Remove event handlers
		Chartboost.didFailToRecordClick -= didFailToRecordClick;
		
		// Remove event handlers
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		
		// Remove event handlers
		Chartboost.didCacheInPlay -= didCacheInPlay;
		Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		
		// Remove event handlers
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		
		// Remove custom event handler
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}
	
	#region Interstitial delegate functions
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		AddLog(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}
	
	void didDismissInterstitial(CBLocation location) {
		AddLog("didDismissInterstitial: " + location);
	}
	
	void didCloseInterstitial(CBLocation location) {
		AddLog("didCloseInterstitial: " + location);
	}
	
	void didClickInterstitial(CBLocation location) {
		AddLog("didClickInterstitial: " + location);
	}
	
	void didCacheInterstitial(CBLocation location) {
		AddLog("didCacheInterstitial: " + location);
	}
	
	/// <summary>
	/// showInterstitial starts false and is never set in this class, so this returns false.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location) {
		AddLog("shouldDisplayInterstitial @" + location + " : " + showInterstitial);
		return showInterstitial;
	}
	
	void didDisplayInterstitial(CBLocation location) {
		AddLog("didDisplayInterstitial: "+location);
	}
	#endregion
	
	#region More Apps delegate functions
	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) {
		AddLog (string.Format ("didFailToLoadMoreApps: {0} at location: {1}", error, location));
	}
	
	void didDismissMoreApps(CBLocation location) {
		AddLog (string.Format ("didDismissMoreApps at location: {0}", location));
	}
	
	void didCloseMoreApps(CBLocation location) {
		AddLog (string.Format ("didCloseMoreApps at location: {0}", location));
	}
	
	void didClickMoreApps(CBLocation location) {
		AddLog (string.Format ("didClickMoreApps at location: {0}", location));
	}
	
	void didCacheMoreApps(CBLocation location) {
		AddLog (string.Format ("didCacheMoreApps at location: {0}", location));
	}
	
	/// <summary>
	/// Same rule as interstitials: showMoreApps starts false and is never set here, so this returns
	/// false.
	/// </summary>
	bool shouldDisplayMoreApps(CBLocation location) {
		AddLog (string.Format ("shouldDisplayMoreApps at location: {0}: {1}", location, showMoreApps));
		return showMoreApps;
	}
	
	void didDisplayMoreApps(CBLocation location) {
		AddLog ("didDisplayMoreApps: "+location);
	}

	#endregion
	
	#region Click delegate functions
	void didFailToRecordClick(CBLocation location, CBClickError error) {
		AddLog (string.Format ("didFailToRecordClick: {0} at location: {1}", error, location));
	}
	#endregion
	
	#region RewardedVideo delegate functions
	/// <summary>
	/// A failed load, a dismiss, a close or a click on a Chartboost rewarded video each runs
	/// OnVideoEnd; only didCompleteRewardedVideo grants the reward.
	/// </summary>
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		AddLog (string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
		OnVideoEnd();
	}
	
	void didDismissRewardedVideo(CBLocation location) {
		AddLog("didDismissRewardedVideo: " + location);
		OnVideoEnd();
	}
	
	void didCloseRewardedVideo(CBLocation location) {
		AddLog("didCloseRewardedVideo: " + location);
		OnVideoEnd();
	}
	
	void didClickRewardedVideo(CBLocation location) {
		AddLog("didClickRewardedVideo: " + location);
		OnVideoEnd();
	}
	
	void didCacheRewardedVideo(CBLocation location) {
		AddLog("didCacheRewardedVideo: " + location);
	}
	
	/// <summary>
	/// showRewardedVideo starts true, so this returns true for Chartboost rewarded videos.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location) {
		AddLog("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
		return showRewardedVideo;
	}
	
	/// <summary>
	/// The reward value from Chartboost is only logged; what is granted comes from type and the
	/// inspector amounts.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) {
		AddLog (string.Format ("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
		OnVideoSuccess();
	}
	
	void didDisplayRewardedVideo(CBLocation location) {
		AddLog("didDisplayRewardedVideo: " + location);
	}
	#endregion
	
	#region InPlay delegate functions
	void didCacheInPlay(CBLocation location) {
		AddLog ("didCacheInPlay called: " + location);
	}
	
	void didFailToLoadInPlay(CBLocation location, CBImpressionError error) {
		AddLog (string.Format ("didFailToLoadInPlay: {0} at location: {1}", error, location));
	}
	#endregion
	
	#region Age gate functions
	/// <summary>
	/// activeAgeGate is read only in Start, so setting it here does not reach Chartboost until the
	/// next Start.
	/// </summary>
	void didPauseClickForConfirmation() {
		AddLog ("didPauseClickForConfirmation called");
		activeAgeGate = true;
	}
	#endregion
	
	#region Custom function hooks
	
	void willDisplayVideo(CBLocation location) {
		AddLog ("willDisplayVideo: " + location);
	}
	#endregion
	
	/// <summary>
	/// Keeps the newest 20 entries, newest first. Each entry is inserted at index 0 and everything
	/// from index 20 on is cut, so the 21st call drops the oldest entry.
	/// </summary>
	void AddLog(string text) {
		Debug.Log(text);
		delegateHistory.Insert(0, text + "\n");
		int count = delegateHistory.Count;
		if (count > 20)
			delegateHistory.RemoveRange(20, count-20);
	}
}
