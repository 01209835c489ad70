// The start: the race's shop, social and video parts, added by RaceScene to the race's UI root: buying gas with
// coins in the gas error pop-up, the coin packs (billing stand-in), the rewarded videos for coins, for the coin
// multiplier and for a random reward, sharing the score and the leaderboard.
using System.Collections.Generic;
using UnityEngine;

public static class RaceShop
{
	public static void BuildShop(Transform uiRoot)
	{
		var coins = uiRoot.Find("Coins").GetComponent<CoinCounter>();
		Transform results = uiRoot.Find("Results");

		// Buying gas: a refused restart opens the gas error pop-up, which shows the price; its accept buys a full tank.
		var gasError = uiRoot.Find("GasError").GetComponent<PopUpCaller>();
		var buyGas = gasError.gameObject.AddComponent<BuyGasGame>();
		gasError.gameObject.AddComponent<LabelManager>().keyString = "not_enough_coins";
		buyGas.gas = uiRoot.Find("Gas").GetComponent<GasTimerGame>();
		buyGas.refreshers = new[] { coins };
		buyGas.itemPrice = Scenes.Label("GasPrice", gasError.popUp.transform);
		buyGas.iconCoin = Scenes.Sprite("GasPriceCoin", gasError.popUp.transform, "coin").gameObject;
		buyGas.onPurchaseSuccess = Scenes.Calls(gasError, "Terminate");
		gasError.acceptEvents = Scenes.Calls(buyGas, "BuyGasoline");

		// The coin packs, from the results. The packs show once the billing is ready (LoadingGameObject starts it
		// and hides itself). A pack's button closes the shop and opens the order pop-up before BuyCoinsGame buys, so
		// the billing's answer lands in the open pop-up's message.
		PopUpCaller order = MenuScene.PopUp("Order", uiRoot, "shop_title", "order_sent");
		order.messageContainer.gameObject.tag = "Message";
		order.acceptEvents = order.cancelEvents = Scenes.Calls(order, "Terminate");
		PopUpCaller shop = MenuScene.PopUp("CoinShop", uiRoot, "shop_title", "coins");
		shop.acceptEvents = shop.cancelEvents = Scenes.Calls(shop, "Terminate");
		Scenes.Button("CoinShopButton", results, "shop", shop, "Initialize");
		GameObject loading = Scenes.Sprite("ShopLoading", shop.popUp.transform, "loading").gameObject;
		loading.AddComponent<LoadingGameObject>();
		var unibill = Scenes.Add<UnibillPurchaseGame>("CoinPacks", shop.popUp.transform);
		unibill.gameObject.tag = "Unibill";
		unibill.coins = coins;
		unibill.loading = loading;
		unibill.prices = new GameObject[4];
		for (int i = 0; i < unibill.prices.Length; i++)
		{
			var pack = Scenes.Button("CoinPack" + (i + 1), unibill.transform, "coin_pack", shop, "Terminate", order, "Initialize")
				.gameObject.AddComponent<BuyCoinsGame>();
			pack.index = i;
			pack.unibill = unibill;
			pack.coinsLabel = Scenes.Label("CoinPackCoins" + (i + 1), pack.transform);
			pack.priceLabel = Scenes.Label("CoinPackPrice" + (i + 1), pack.transform);
			unibill.prices[i] = pack.gameObject;
			pack.gameObject.SetActive(false);
		}

		// Rewarded videos at the results, for coins, for the race's coins multiplied and for a random one of the three
		// rewards (gas, coins, multiplier). Unity Ads is on with the shortest wait (Vungle off, Chartboost's wait
		// longer), so it is the network that gets ready, and the one PlayRewardedVideo plays while it is on.
		VideoGasManager.unityAdsEnabled = true;
		VideoGasManager.vungleEnabled = false;
		var videos = Scenes.Add<VideoGasManager>("Videos", uiRoot);
		videos.secondsBeforeUnityAds = 1;
		videos.secondsBeforeChartBoost = videos.secondsBeforeVungle = 10;
		videos.cc = coins;
		videos.gas = buyGas.gas;
		videos.unityAds = videos.gameObject.AddComponent<UAds>();
		videos.unityAds.videoManager = videos;
		videos.gameObject.AddComponent<VungleAds>().videoManager = videos;
		videos.onCoinReward = videos.onMultiplierReward = Scenes.Calls(coins, "RefreshValues");
		videos.popUp = MenuScene.PopUp("VideoReward", uiRoot, "video_reward_title", "");
		videos.popUp.acceptEvents = videos.popUp.cancelEvents = Scenes.Calls(videos.popUp, "Terminate");
		videos.label = videos.popUp.messageContainer;
		videos.button = Watch("WatchVideoCoins", results, videos, "OpenRewardVideoForCoinsReward");
		videos.collider = videos.button.AddComponent<BoxCollider>();
		videos.collider.enabled = false;
		videos.videoIcon = Scenes.Sprite("VideoIcon", videos.button.transform, "video").gameObject;
		videos.videoIcon.SetActive(false);
		videos.loadingObject = Scenes.Sprite("VideoLoading", videos.button.transform, "loading").gameObject;
		videos.extraButtons = new List<GameObject> { Watch("WatchVideoMultiplier", results, videos, "OpenRewardVideoForMultiplier"),
			Watch("WatchVideoRandom", results, videos, "OpenRewardVideoForRandomReward") };

		// Facebook at the results: share the score, and the leaderboard (local top five, or the friends' scores),
		// each after a connection check.
		PopUpCaller offline = MenuScene.PopUp("ConnectionError", uiRoot, "share", "connection_error");
		offline.acceptEvents = offline.cancelEvents = Scenes.Calls(offline, "Terminate");
		var share = Scenes.Sprite("ShareButton", results, "share").gameObject.AddComponent<FBShare>();
		share.score = uiRoot.Find("Score").GetComponent<DistanceCounter>();
		share.errorHandler = offline;
		var board = Scenes.Add<LeaderboardController>("Leaderboard", results);
		board.gameObject.tag = "Leaderboard";
		board.names = new UILabel[5];
		board.scores = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			board.names[i] = Scenes.Label("LeaderName" + (i + 1), board.transform);
			board.scores[i] = Scenes.Label("LeaderScore" + (i + 1), board.transform);
		}
		var toggle = Scenes.Button("LeaderboardToggle", board.transform, "friends").gameObject.AddComponent<FBLeaderboard>();
		toggle.controller = board;
		toggle.sprite = toggle.GetComponent<UISprite>();
		toggle.button = toggle.GetComponent<UIButton>();
		toggle.errorHandler = offline;
	}

	/// <summary>A video button: its calls open the video, and it mutes the race's music and sound meanwhile.</summary>
	static GameObject Watch(string name, Transform parent, VideoGasManager videos, string open)
	{
		var watch = Scenes.Sprite(name, parent, "video").gameObject.AddComponent<WatchVideoButton>();
		watch.onRaceScene = true;
		watch.onClickActions = Scenes.Calls(videos, open);
		return watch.gameObject;
	}
}
