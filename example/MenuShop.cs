// The start: the menu's shop, social and video parts, added by MenuScene to the menu's UI root: buying crowns with
// coins, the coin packs (billing stand-in), the rewarded video for gas, Facebook (login, name and picture, inviting
// friends for gas, like), the Google Play Games set-up and the customization icons.
using System.Collections.Generic;
using UnityEngine;

public static class MenuShop
{
	public static void BuildShop(Transform uiRoot)
	{
		var coins = uiRoot.Find("Coins").GetComponent<CurrencyCount>();
		var crowns = uiRoot.Find("Crowns").GetComponent<CurrencyCount>();
		var buyGas = uiRoot.Find("GameSetup/BuyGasButton").GetComponent<BuyGas>();

		// Crowns: the button opens the purchase pop-up with the price of the saved level (0 to 10); its accept buys
		// the next crown, or turns the price into the error text when the coins are too few. At level 10 the error
		// pop-up opens instead.
		var buyCrowns = Scenes.Sprite("BuyCrownsButton", uiRoot, "crown").gameObject.AddComponent<BuyCrowns>();
		buyCrowns.gameObject.AddComponent<LabelManager>().keyString = "not_enough_coins";
		buyCrowns.prices = new[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1000 };
		buyCrowns.refreshers = new[] { coins, crowns };
		buyCrowns.spritePreview = buyCrowns.GetComponent<UISprite>();
		buyCrowns.purchase = MenuScene.PopUp("BuyCrowns", uiRoot, "buy_crown_title", "buy_crown_message");
		buyCrowns.purchase.acceptEvents = Scenes.Calls(buyCrowns, "BuyCrown");
		buyCrowns.purchase.cancelEvents = buyCrowns.onPurchaseSuccess = Scenes.Calls(buyCrowns.purchase, "Terminate");
		buyCrowns.itemPrice = Scenes.Label("CrownPrice", buyCrowns.purchase.popUp.transform);
		buyCrowns.iconPreview = Scenes.Sprite("CrownIcon", buyCrowns.purchase.popUp.transform);
		buyCrowns.error = MenuScene.PopUp("CrownsError", uiRoot, "crowns", "max_crowns");
		buyCrowns.error.acceptEvents = buyCrowns.error.cancelEvents = Scenes.Calls(buyCrowns.error, "Terminate");

		// The coin packs: the shop button opens the shop, whose packs show once the billing is ready; a pack closes the
		// shop and opens the order pop-up, whose message (tagged "Message") then shows the billing's answer.
		var unibill = Scenes.Sprite("ShopButton", uiRoot, "shop").gameObject.AddComponent<UnibillPurchase>();
		unibill.shop = MenuScene.PopUp("Shop", uiRoot, "shop_title", "coins");
		unibill.shop.acceptEvents = unibill.shop.cancelEvents = Scenes.Calls(unibill.shop, "Terminate");
		unibill.orderSent = MenuScene.PopUp("OrderSent", uiRoot, "shop_title", "order_sent");
		unibill.orderSent.messageContainer.gameObject.tag = "Message";
		unibill.orderSent.acceptEvents = unibill.orderSent.cancelEvents = Scenes.Calls(unibill.orderSent, "Terminate");
		unibill.loading = Scenes.Sprite("ShopLoading", unibill.shop.popUp.transform, "loading").gameObject;
		unibill.prices = new GameObject[4];
		for (int i = 0; i < unibill.prices.Length; i++)
		{
			var pack = Scenes.Sprite("CoinPack" + (i + 1), unibill.shop.popUp.transform, "coin_pack").gameObject.AddComponent<BuyCoins>();
			pack.index = i;
			pack.unibill = unibill;
			pack.coinsLabel = Scenes.Label("CoinPackCoins" + (i + 1), pack.transform);
			pack.priceLabel = Scenes.Label("CoinPackPrice" + (i + 1), pack.transform);
			unibill.prices[i] = pack.gameObject;
			pack.gameObject.SetActive(false);
		}

		// The rewarded video for gas. Unity Ads is on and tried first (Vungle off, Chartboost only after it), so the
		// network that gets ready is the one PlayRewardedVideo plays.
		VideoGasManager.unityAdsEnabled = true;
		VideoGasManager.vungleEnabled = false;
		var videos = Scenes.Add<VideoGasManager>("Videos", uiRoot);
		videos.isThisMainMenuScene = true;
		videos.secondsBeforeUnityAds = 1;
		videos.secondsBeforeChartBoost = videos.secondsBeforeVungle = 10;
		videos.numGasBarsReward = 2;
		videos.gasMenu = uiRoot.Find("GameSetup/GasTimer").GetComponent<GasTimer>();
		videos.unityAds = videos.gameObject.AddComponent<UAds>();
		videos.unityAds.videoManager = videos;
		videos.gameObject.AddComponent<VungleAds>().videoManager = videos;
		videos.extraButtons = new List<GameObject>();
		videos.popUp = MenuScene.PopUp("VideoReward", uiRoot, "video_reward_title", "");
		videos.popUp.acceptEvents = videos.popUp.cancelEvents = Scenes.Calls(videos.popUp, "Terminate");
		videos.label = videos.popUp.messageContainer;
		var watch = Scenes.Sprite("WatchVideoButton", uiRoot, "video").gameObject.AddComponent<WatchVideoButton>();
		watch.onClickActions = Scenes.Calls(videos, "OpenRewardVideoForGas");
		videos.button = watch.gameObject;
		videos.collider = watch.gameObject.AddComponent<BoxCollider>();
		videos.collider.enabled = false;
		videos.videoIcon = Scenes.Sprite("VideoIcon", watch.transform, "video").gameObject;
		videos.videoIcon.SetActive(false);
		videos.loadingObject = Scenes.Sprite("VideoLoading", watch.transform, "loading").gameObject;

		// Facebook: the login button (hidden once logged in), the player's name and picture, inviting friends for gas
		// from the buy-gas pop-up (BuyGas keeps the daily cap), and the like refill's button, hidden for good once used.
		var fb = uiRoot.Find("Facebook").gameObject.AddComponent<FBCallerMenu>();
		fb.gameObject.tag = "FB_menu";
		fb.gas = buyGas;
		fb.lUserName = uiRoot.Find("PlayerName").GetComponent<UILabel>();
		fb.enablers = new[] { uiRoot.Find("GameSetup/PlayButton").gameObject };
		fb.profileTexture = Scenes.Add<UITexture>("ProfilePicture", uiRoot);
		fb.noConnectionTexture = new Texture2D(1, 1) { name = "no_connection" };
		fb.localLoader = fb.profileTexture.gameObject.AddComponent<FBProfilePicLoader>();
		fb.localLoader.fb = fb;
		var login = Scenes.Sprite("FBLoginButton", uiRoot, "fb_login").gameObject.AddComponent<FBLoginButton>();
		login.caller = fb;
		fb.loginButton = login.gameObject;
		Transform freeGas = buyGas.purchase.popUp.transform;
		Scenes.Button("FacebookInviteButton", freeGas, "facebook", buyGas, "FacebookFriendInvite");
		freeGas.Find("LikeButton").gameObject.AddComponent<FBLikeController>();

		Scenes.Add<Initialization>("PlayGames", uiRoot);

		// The customization icons: a tap flips an icon's selection (NGUI's OnSelect), and OpenScroll shows the group
		// while one of them is selected.
		var group = Scenes.Add<OpenScroll>("Customization", uiRoot);
		string[] parts = { "Moto", "Head", "Body", "Map" };
		group.icons = new CustomizationScroll[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			UIButton icon = Scenes.Button(parts[i] + "Icon", group.transform, "icon_" + parts[i].ToLower());
			group.icons[i] = icon.gameObject.AddComponent<CustomizationScroll>();
			group.icons[i].iconManager = group;
			icon.onClick = Scenes.Calls(group.icons[i], "SimulateOnSelect");
		}
	}
}
