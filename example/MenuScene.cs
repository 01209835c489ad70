// The start: the main menu scene ("Panda 1 - Main_menu"), built as Unity's scene file would hold it: the counters,
// the gas tank with its countdown, play, buying and free gas, the three challenges, the settings, and the first-use
// and version pop-ups. The shop and social parts come from MenuShop.BuildShop.
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
		Scenes.MainCamera();
		Transform ui = Scenes.Make("UI Root").transform;

		var audio = Scenes.Add<MainMenuAudioController>("MenuAudio", ui);
		audio.music = Scenes.Add<AudioSource>("Music", audio.transform);
		audio.sounds = new[] { Scenes.Add<AudioSource>("Sounds", audio.transform) };

		// The counters; UnibillPurchase finds the coins by their tag.
		CurrencyCount coins = Counter("Coins", ui, CurrencyCount.CurrencyType.Coin);
		coins.gameObject.tag = "CoinCounter";
		Counter("Crowns", ui, CurrencyCount.CurrencyType.Crown);
		Counter("Stars", ui, CurrencyCount.CurrencyType.Star);
		UILabel xp = Scenes.Label("XP", ui);
		xp.gameObject.AddComponent<XPController>().label = xp;

		// The game set-up panel: the gas tank's bars, the gas button (it opens the buy-gas pop-up), the refill
		// countdown, and play, which takes the gas and loads the race (RetryLevel.OnMouseDown loads it).
		Transform setup = Scenes.Make("GameSetup", ui).transform;
		var bars = Scenes.Add<GasBarsController>("GasBars", setup);
		bars.bars = new UISprite[10];
		for (int i = 0; i < bars.bars.Length; i++) bars.bars[i] = Scenes.Sprite("Bar" + (i + 1), bars.transform);
		UIButton gasButton = Scenes.Button("BuyGasButton", setup, "add_gas");
		var gasBar = Scenes.Add<GasBar>("GasBar", setup);
		gasBar.gasBars = bars;
		gasBar.button = gasButton.gameObject;
		var timer = Scenes.Add<GasTimer>("GasTimer", setup);
		timer.gasBar = gasBar;
		timer.label = Scenes.Label("GasCountdown", timer.transform);
		timer.labelBelow = Scenes.Text("GasNext", timer.transform, "gas").gameObject;
		timer.labelBelow.SetActive(false);
		UIButton play = Scenes.Button("PlayButton", setup, "play");
		play.onClick = Scenes.Calls(timer, "StartGame", play.gameObject.AddComponent<RetryLevel>(), "OnMouseDown");

		// Buying gas with coins (the pop-up's accept), and the free refills offered in the same pop-up.
		var buyGas = gasButton.gameObject.AddComponent<BuyGas>();
		gasButton.gameObject.AddComponent<LabelManager>().keyString = "not_enough_coins";
		buyGas.gas = timer;
		buyGas.refreshers = new[] { coins };
		buyGas.purchase = PopUp("BuyGas", ui, "buy_gas_title", "buy_gas_message");
		buyGas.purchase.acceptEvents = Scenes.Calls(buyGas, "BuyGasoline");
		buyGas.purchase.cancelEvents = Scenes.Calls(buyGas.purchase, "Terminate");
		buyGas.onPurchaseSuccess = Scenes.Calls(buyGas.purchase, "Terminate");
		Transform window = buyGas.purchase.popUp.transform;
		buyGas.itemPrice = Scenes.Label("GasPrice", window);
		Scenes.Button("LikeButton", window, "like", buyGas, "FacebookLikeRefill");
		Scenes.Button("RateButton", window, "rate", buyGas, "RateUs");
		Scenes.Button("VideoViewButton", window, "video_view", buyGas, "YoutubeViewRefill");
		Scenes.Button("WhatsAppButton", window, "whatsapp", buyGas, "WhatsappFriendInvite");
		buyGas.inviter = Scenes.Add<ShareIntentCaller>("Inviter", ui);
		buyGas.inviter.gameObject.AddComponent<LabelManager>();
		buyGas.inviter.gas = buyGas;
		buyGas.friendsInvited = PopUp("FriendsInvited", ui, "friends_title", "friends_success");
		buyGas.friendsInvited.acceptEvents = buyGas.friendsInvited.cancelEvents = Scenes.Calls(buyGas.friendsInvited, "Terminate");

		// The side tab with the three coin challenges, each with its icon and a button that discards it for coins.
		GameObject tab = Scenes.Make("ChallengesTab", ui);
		var arrow = Scenes.Sprite("TabArrow", ui).gameObject.AddComponent<TabBehaviour>();
		arrow.tabs = new[] { tab };
		arrow.xDifference = 1;
		var challenges = Scenes.Add<ChallengeList>("Challenges", tab.transform);
		var shower = challenges.gameObject.AddComponent<ChallengeListShower>();
		challenges.shower = shower.gameObject;
		shower.challengesObject = challenges.gameObject;
		shower.automaticStart = true;
		shower.labelsSolid = new UILabel[0];
		shower.labels = new LabelManager[3];
		shower.icons = new IconManager[3];
		for (int i = 0; i < 3; i++)
		{
			shower.labels[i] = Scenes.Text("Challenge" + (i + 1), tab.transform, "");
			shower.icons[i] = Scenes.Sprite("ChallengeIcon" + (i + 1), tab.transform).gameObject.AddComponent<IconManager>();
			var discard = Scenes.Sprite("DiscardChallenge" + (i + 1), tab.transform, "discard").gameObject.AddComponent<ChallengeDiscarter>();
			discard.type = i;
			discard.ch = challenges;
			discard.refreshers = new[] { coins };
			discard.itemPrice = Scenes.Label("DiscardPrice" + (i + 1), discard.transform);
		}

		// The settings: music, sound, the race's on-screen controls, the control type (a 0/1 setting like the
		// others: ks_control holds ControlType, its label shows the type's name) and the orientation.
		Transform settings = Scenes.Make("Settings", ui).transform;
		var music = Scenes.Sprite("MusicToggle", settings).gameObject.AddComponent<MusicToggle>();
		music.keyString = "ks_music_enabled";
		music.spriteEnabled = "music_on";
		music.spriteDisabled = "music_off";
		music.gameObject.AddComponent<UIButton>();
		var sound = Scenes.Sprite("SoundToggle", settings).gameObject.AddComponent<SoundToggle>();
		sound.keyString = "ks_sound_enabled";
		sound.spriteEnabled = "sound_on";
		sound.spriteDisabled = "sound_off";
		sound.gameObject.AddComponent<UIButton>();
		var controls = Scenes.Sprite("ShowControls", settings).gameObject.AddComponent<ShowControls>();
		controls.keyString = "ks_controls_visible";
		controls.spriteEnabled = "controls_on";
		controls.spriteDisabled = "controls_off";
		controls.gameObject.AddComponent<UIButton>();
		var controlLabel = Scenes.Text("ControlLabel", settings, "").gameObject.AddComponent<ControlLabel>();
		var control = Scenes.Sprite("ControlType", settings).gameObject.AddComponent<ShowControls>();
		control.keyString = "ks_control";
		control.defaultDisabled = true;
		control.spriteEnabled = "control_tilt";
		control.spriteDisabled = "control_touch";
		control.gameObject.AddComponent<UIButton>().onClick = Scenes.Calls(controlLabel, "UpdateLabel");
		var orientation = Scenes.Add<OrientationChanger>("OrientationButton", settings);
		orientation.gameSetup = setup.gameObject;
		orientation.tab = tab;
		orientation.gasTimer = timer;
		orientation.arrow = arrow;

		// The player's name with the first-use pop-up: Facebook login (accept) or a local name (cancel turns it into
		// the name prompt). The Facebook object gets its FBCallerMenu from MenuShop.
		var firstUse = Scenes.Label("PlayerName", ui).gameObject.AddComponent<FirstUse>();
		firstUse.facebookObject = Scenes.Make("Facebook", ui);
		firstUse.enablers = new[] { play.gameObject };
		PopUpCaller ask = PopUp("FirstUse", ui, "first_use_title", "first_use_message", firstUse.gameObject);
		ask.acceptEvents = Scenes.Calls(firstUse, "FBLogin");
		ask.cancelEvents = Scenes.Calls(firstUse, "CloseFBWindow");
		firstUse.localName = Scenes.Calls(firstUse, "SaveUserName");
		firstUse.inputField = ask.inputField = Scenes.Label("NameInput", ask.popUp.transform).gameObject;

		// What's new in this version, once.
		var version = Scenes.Make("Version", ui).AddComponent<VersionPopUp>();
		version.lastVersion = "version_1_1";
		version.firstUse = firstUse;
		version.caller = PopUp("Version", ui, "version_title", "", version.gameObject);
		version.caller.acceptEvents = Scenes.Calls(version, "VersionPopUpCompleted", version.caller, "Terminate");
		version.caller.cancelEvents = Scenes.Calls(version.caller, "Terminate");

		MenuShop.BuildShop(ui);
		buyGas.inviter.fb = firstUse.facebookObject.GetComponent<FBCallerMenu>();
	}

	/// <summary>
	/// A pop-up as the menu holds it: a PopUpCaller (on owner, else on the window) and its hidden window
	/// name+"PopUp" with the title and message labels and the accept and cancel buttons (name+"Accept",
	/// name+"Cancel"), which run the caller's event lists.
	/// </summary>
	public static PopUpCaller PopUp(string name, Transform parent, string titleKey, string messageKey, GameObject owner = null)
	{
		GameObject window = Scenes.Make(name + "PopUp", parent);
		var caller = (owner ?? window).AddComponent<PopUpCaller>();
		caller.popUp = window;
		caller.titleKeyString = titleKey;
		caller.messageKeyString = messageKey;
		caller.titleContainer = Scenes.Text(name + "Title", window.transform, titleKey);
		caller.messageContainer = Scenes.Text(name + "Message", window.transform, messageKey);
		Scenes.Button(name + "Accept", window.transform, "button_accept", caller, "Accept");
		Scenes.Button(name + "Cancel", window.transform, "button_cancel", caller, "Cancel");
		window.SetActive(false);
		return caller;
	}

	static CurrencyCount Counter(string name, Transform parent, CurrencyCount.CurrencyType type)
	{
		var count = Scenes.Label(name, parent).gameObject.AddComponent<CurrencyCount>();
		count.type = type;
		return count;
	}
}
