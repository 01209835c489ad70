// The start: the race ("Panda 2 - Race"), built from the game's own classes as Unity's scene file would hold it.
// The countdown label pops in and runs Countdown (3, 2, 1, Go!), whose end starts the run (RunningEffect), the
// distance (DistanceCounter) and the launchers of coins, flashes, zoom-outs and obstacles (ItemsController,
// ObstaclesControllerOptimized). The rider (PandaScript1, PandaScript2) steers by touch, tilt or arrow keys; coins,
// flashes, rubs and crashes reach it through 2D triggers and collisions. The last crash runs PandaScript2.onCrash:
// the totals for the challenges, the score into the top five, the challenge check, then the results panel.
// ReSkinMap and ReSkinAnimation dress the road and the rider from the saved choices. While ks_tutorial is unset,
// the tutorial's tips and showcases come first. BuildRace(true) is the intro's demo race.
using System.Collections.Generic;
using UnityEngine;

public static class RaceScene
{
	/// <summary>The map names the game uses: Constant.DEFAULT_MAP and the tutorial's map.</summary>
	static readonly string[] MapNames = { "Maya", "Highway" };

	/// <summary>The rider's animated parts; their first frames are named as the sprites in Resources/Panda/&lt;item&gt;/&lt;part&gt;.</summary>
	static readonly string[] RiderParts = { "Moto", "Body", "Head" };

	public static void Build()
	{
		BuildRace(false);
	}

	/// <summary>
	/// Builds the race under a root object "Race" and returns it. demo: the intro's demo race, with a
	/// StateManagerTutorial whose isTutorialOn is set, the tutorial taken as played, the intro's camera and no shop.
	/// </summary>
	public static GameObject BuildRace(bool demo)
	{
		return new Race(demo).root;
	}

	class Race
	{
		public GameObject root;
		Transform world, ui;
		StateManagerJS state;
		StateManagerTutorial tutorial;
		Camera cam;
		RunningEffect run;
		CameraScript cameraScript;
		SoundEffectsHolder sounds;

		GameObject panda;
		PandaScript1 steering;
		PandaScript2 rider;
		RubController rub;
		Brake brake;

		Countdown countdown;
		HiderShowerTurotial countdownHider;
		DistanceCounter score;
		MultiplierScript multiplier;
		SpeedometerDigitalNGUI speed;
		CoinCounter coins;
		LifeScript life;
		LifeBuyer buyer;
		TurboChargerGUI turboGauge;
		TurboCharger turboMeter;
		TurboTriggerer turboButton;
		ButtonController controls;
		PauseGame pause;
		PauseButton pauseButton;
		GasController gas;
		PopUpCaller gasError;

		ItemsController items;
		ObstaclesControllerOptimized obstacles;
		TurnsController turns;

		GUIBarEnabler results;
		ChallengeValidation challenges;
		NewBestTrigger newBest;
		ToastController toast;
		TooltipsCaller tipTurbo, tipHearts;

		public Race(bool demo)
		{
			root = Scenes.Make("Race");
			world = Scenes.Make("World", root.transform).transform;
			ui = Scenes.Make("UI Root", root.transform).transform;
			Core(demo);
			Hud();
			Rider();
			Road();
			Results();
			Tutorial();
			Events();
			if (demo) score.autoUpdateOnFacebook = false;
			else
			{
				RaceShop.BuildShop(ui);
				score.caller = Object.FindObjectOfType<FBCallerGame>();
			}
		}

		/// <summary>The state manager, the camera with the run, the music and the sound effects.</summary>
		void Core(bool demo)
		{
			// In the race the state manager is the session's kept singleton (tag "FB", where the Facebook caller
			// lives too). The demo's stays inactive, holding the tutorial as played: the intro sets ks_tutorial for
			// its race, and the demo's copy must not outlive the intro.
			GameObject manager = Scenes.Make("StateManager", demo ? root.transform : null);
			manager.tag = "FB";
			state = manager.AddComponent<StateManagerJS>();
			manager.AddComponent<FBCallerGame>();
			manager.AddComponent<LabelManager>();
			if (demo)
			{
				state.tutorialLaunched = true;
				manager.SetActive(false);
				tutorial = Scenes.Add<StateManagerTutorial>("TutorialState", root.transform);
				tutorial.isTutorialOn = true;
			}

			// The intro's demo race shares the intro's camera.
			cam = Camera.main ?? Scenes.MainCamera();
			run = cam.gameObject.AddComponent<RunningEffect>();
			run.columns = 5;
			run.oldGround = false;
			run.initialOrthoSize = 5f;
			run.orthoSize = 6f;
			cameraScript = cam.gameObject.AddComponent<CameraScript>();
			cameraScript.run = run;
			cameraScript.rotation = Scenes.Tween<TweenRotation>(cam.gameObject, 5f);
			cameraScript.zoomOut = 7f;
			cameraScript.normalZoom = run.orthoSize;
			// The zoom-out: its own tween group on the camera, apart from the turns' rotation.
			var zoom = Scenes.Tween<TweenOrthoSize>(cam.gameObject, 1f);
			zoom.from = cameraScript.normalZoom;
			zoom.to = cameraScript.zoomOut;
			zoom.tweenGroup = 1;
			cameraScript.ortho = Scenes.Add<UIPlayTween>("CameraZoom", world);
			cameraScript.ortho.tweenTarget = cam.gameObject;
			cameraScript.ortho.tweenGroup = 1;
			// A taken photo flash: a white screen that fades out, then hides.
			UISprite flash = Scenes.Sprite("CameraFlash", ui, "white");
			Scenes.Tween<TweenAlpha>(flash.gameObject, 0.3f).to = 0f;
			cameraScript.flash = flash.gameObject.AddComponent<UIPlayTween>();
			cameraScript.flash.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterForward;
			flash.gameObject.SetActive(false);

			var audio = Scenes.Add<GameAudioController>("Audio", root.transform);
			audio.music = Sound(audio.gameObject, "");
			audio.sounds = new[] { Sound(audio.gameObject, "engine") };
			sounds = Scenes.Add<SoundEffectsHolder>("Sounds", root.transform);
			sounds.onStart = Sound(sounds.gameObject, "start");
			sounds.onCrash = Sound(sounds.gameObject, "crash");
			sounds.onRubObstacle = Sound(sounds.gameObject, "rub");
			sounds.onLifeDecreased = Sound(sounds.gameObject, "life_lost");
			sounds.onLifeIncreased = Sound(sounds.gameObject, "life");
			sounds.onBoostReady = Sound(sounds.gameObject, "boost_ready");
			sounds.onBoostLaunched = Sound(sounds.gameObject, "boost_launched");
			sounds.onBoostExecution = Sound(sounds.gameObject, "boost");
			sounds.onNewScore = Sound(sounds.gameObject, "new_score");
			sounds.onBrake = Sound(sounds.gameObject, "brake");
			sounds.onCoinTaken = Sound(sounds.gameObject, "coin");
			sounds.onZoomOutTaken = Sound(sounds.gameObject, "zoom_out");
			sounds.onFlashTaken = Sound(sounds.gameObject, "flash");
		}

		/// <summary>The head-up display: countdown, distance, multiplier, speed, coins, hearts, turbo, pause, gas.</summary>
		void Hud()
		{
			countdown = Scenes.Add<Countdown>("Countdown", ui);
			countdown.gameObject.AddComponent<UILabel>();
			countdown.onStartSound = sounds;
			var popIn = countdown.gameObject.AddComponent<TweenScale>();
			popIn.duration = 0.5f;
			popIn.from = new Vector3(0.1f, 0.1f, 1f);
			popIn.onFinished = Scenes.Calls(countdown, "Initialize");
			// While the tutorial runs, the countdown waits hidden until its last tip is accepted.
			countdownHider = countdown.gameObject.AddComponent<HiderShowerTurotial>();
			countdownHider.stateManager = state;
			countdownHider.targetObjs = new List<GameObject>();

			score = Scenes.Add<DistanceCounter>("Score", ui);
			score.score = score.gameObject.AddComponent<UILabel>();
			score.scoreLength = 6;
			score.refreshRate = 0.5f;
			score.triggerTurns = 400;
			score.run = run;
			score.stateManager = state;
			score.scaleTween = Scenes.Tween<TweenScale>(score.gameObject, 1f);
			score.scaleTween.to = new Vector3(2f, 2f, 1f);

			multiplier = Scenes.Label("Multiplier", ui).gameObject.AddComponent<MultiplierScript>();
			multiplier.gameObject.AddComponent<UIPlayTween>();
			multiplier.score = score;
			multiplier.maxMultiplier = 3f;
			multiplier.multiplierHopSize = 0.5f;
			multiplier.acumHopSize = 3;
			score.multiplier = multiplier;

			speed = Scenes.Label("Speed", ui).gameObject.AddComponent<SpeedometerDigitalNGUI>();
			speed.run = run;

			coins = Scenes.Label("Coins", ui).gameObject.AddComponent<CoinCounter>();
			coins.tag = "CoinCounter";
			coins.coins = coins.GetComponent<UILabel>();
			coins.coinsEffect = coins.gameObject.AddComponent<ParticleSystem>();
			coins.scaler = Scenes.Tween<TweenScale>(coins.gameObject, 0.3f);

			// The hearts: LifeScript copies "Heart" once per heart; the buy button sits after the last one.
			life = Scenes.Sprite("LifeBar", ui).gameObject.AddComponent<LifeScript>();
			life.soundEffects = sounds;
			life.maxPossibleHearts = 6;
			life.maxHearts = 5;
			life.xOffset = 0.3f;
			life.stateManager = tutorial;
			Scenes.Tween<TweenAlpha>(life.gameObject, 0.5f).from = 0f;
			life.pandaTweener = life.gameObject.AddComponent<UIPlayTween>();
			life.damageSparks = Scenes.Add<ParticleSystem>("DamageSparks", life.transform).gameObject;
			life.damageSparks.SetActive(false);
			var heart = Scenes.Sprite("Heart", life.transform, "heart").gameObject.AddComponent<HeartScript>();
			heart.lifeController = life;
			life.heartObject = heart.gameObject;
			buyer = Scenes.Sprite("BuyHeartButton", ui, "buy_heart").gameObject.AddComponent<LifeBuyer>();
			buyer.guiPrice = Scenes.Label("Price", buyer.transform);
			buyer.heartPrice = 30;
			buyer.heartPriceDelta = 30;
			buyer.life = life;
			buyer.coinCounter = coins;
			life.buyer = buyer.gameObject;
			coins.buyer = buyer;

			// The turbo: rubs fill the gauge; when it is full the button launches the turbo.
			turboGauge = Scenes.Sprite("TurboGauge", ui, "turbo_0").gameObject.AddComponent<TurboChargerGUI>();
			turboGauge.stateManager = state;
			turboGauge.run = run;
			turboGauge.sparks = turboGauge.gameObject.AddComponent<ParticleSystem>();
			turboGauge.tweener = turboGauge.gameObject.AddComponent<UIPlayTween>();
			turboGauge.turboDuration = 3f;
			turboGauge.rubHops = 2;
			turboGauge.maxStates = 5;
			turboGauge.turbos = new[] { "turbo_0", "turbo_1", "turbo_2", "turbo_3", "turbo_4", "turbo_5" };
			turboButton = Scenes.Sprite("TurboButton", ui, "turbo_button").gameObject.AddComponent<TurboTriggerer>();
			turboButton.turboGUI = turboGauge;
			turboButton.scale = Scenes.Tween<TweenScale>(turboButton.gameObject, 0.5f);
			turboButton.tweener = Scenes.Tween<TweenTransform>(turboButton.gameObject, 0.5f);
			turboButton.boostLabel = turboButton.gameObject.AddComponent<UIPlayTween>();
			turboGauge.button = turboButton.gameObject.AddComponent<UIButton>();
			turboGauge.collider = turboButton.gameObject.AddComponent<BoxCollider>();

			// The on-screen arrows, shown at the start when the settings allow (ks_controls_visible).
			controls = Scenes.Add<ButtonController>("Controls", ui);
			controls.spL = Scenes.Sprite("LeftArrow", controls.transform);
			controls.spR = Scenes.Sprite("RightArrow", controls.transform);

			// The pause button lives in the world: PauseGame moves it to the screen's centre while paused, and the
			// rider ignores touches on it.
			GameObject pauseObject = Picture("PauseButton", world, "pause", 2f, 4.3f);
			pauseObject.AddComponent<CircleCollider2D>();
			pause = pauseObject.AddComponent<PauseGame>();
			pause.pause = Scenes.Art("pause");
			pause.play = Scenes.Art("play");
			pauseButton = pauseObject.AddComponent<PauseButton>();
			pauseButton.run = run;

			gas = Scenes.Add<GasController>("Gas", ui);
			gas.needle = Scenes.Add<GasNeedle>("GasNeedle", gas.transform);
			gas.needle.minRotationDeg = -90f;
			gas.needle.maxRotationDeg = 90f;
			var timer = gas.gameObject.AddComponent<GasTimerGame>();
			timer.gasBar = gas;
			timer.label = Scenes.Label("GasTime", gas.transform);
			gasError = MenuScene.PopUp("GasError", ui, "gas", "no_gas", Scenes.Make("GasError", ui));
			gasError.cancelEvents = Scenes.Calls(gasError, "Terminate");
			run.gas = gas;
			run.gasError = gasError.gameObject;
		}

		/// <summary>The rider: steering, crashes and hearts, the bike's stats, its look, the rub sensor.</summary>
		void Rider()
		{
			panda = Scenes.Make("Panda", world, 0, -3);
			panda.tag = "Player";
			panda.AddComponent<Rigidbody2D>().gravityScale = 0f;
			var body = panda.AddComponent<BoxCollider2D>();
			body.isTrigger = true;
			body.size = new Vector2(0.6f, 1f);
			foreach (string part in RiderParts) Picture(part, panda.transform, part.ToLowerInvariant() + "_0", 0, 0);
			run.motorcycle = panda.AddComponent<Motorcycle>();
			run.panda = panda;
			panda.AddComponent<ReSkinAnimation>().stateManager = tutorial;

			steering = panda.AddComponent<PandaScript1>();
			steering.run = run;
			steering.cameraForInput = cam;
			steering.animator = panda.AddComponent<Animator>();
			steering.deadClickZoneUp = steering.deadClickZoneDown = pause.gameObject;
			controls.panda = steering;

			rider = panda.AddComponent<PandaScript2>();
			rider.stateManager = state;
			rider.run = run;
			rider.life = life;
			rider.enableCrashes = true;
			rider.forwardMovementEnabled = true;
			rider.maxYDelta = 1f;
			rider.flames1 = Scenes.Add<ParticleSystem>("Flames1", panda.transform);
			rider.flames2 = Scenes.Add<ParticleSystem>("Flames2", panda.transform);
			rider.crash = Scenes.Add<ParticleSystem>("Crash", world, 0, -100).gameObject;
			life.pandaTweener.tweenTarget = panda;
			countdown.panda = rider;
			brake = Scenes.Add<Brake>("Brake", world);
			brake.panda = rider;

			// A wide trigger beside the rider: an obstacle passed at speed gives the overtake whoosh.
			var overtake = Scenes.Add<OvertakeController>("Overtake", panda.transform);
			var overtakeZone = overtake.gameObject.AddComponent<BoxCollider2D>();
			overtakeZone.isTrigger = true;
			overtakeZone.size = new Vector2(3f, 0.5f);
			overtake.woops = Sound(overtake.gameObject, "overtake");
			overtake.run = run;
			overtake.speedTriggerer = Constant.INI_SPEED;

			// A wider box around the rider: obstacles that touch it without reaching the rider are rubs.
			rub = Scenes.Add<RubController>("RubZone", panda.transform);
			rub.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.3f, 1.1f);
			rub.magnitude = 30f;
			rub.sparks = Scenes.Add<SparkScript>("Sparks", world, 0, -100).gameObject;
			rub.sparks.AddComponent<ParticleSystem>();
			turboGauge.panda = rider;

			turboMeter = Picture("TurboMeter", world, "turbo_meter_0", -2f, -4.5f).AddComponent<TurboCharger>();
			turboMeter.stateManager = state;
			turboMeter.turboDuration = turboGauge.turboDuration;
			turboMeter.glow = Scenes.Add<ParticleSystem>("TurboGlow", turboMeter.transform);
			turboMeter.turbos = new Sprite[10];
			turboMeter.glowPositions = new float[10];
			for (int i = 0; i < 10; i++)
			{
				turboMeter.turbos[i] = Scenes.Art("turbo_meter_" + i);
				turboMeter.glowPositions[i] = 0.1f * i;
			}
			turboButton.turbo = turboMeter;
		}

		/// <summary>
		/// The road and its map, the falling coins, flashes and obstacles (templates kept off screen: their clones
		/// fall in the lanes), the border that removes what passed, the camera turns.
		/// </summary>
		void Road()
		{
			GameObject road = Scenes.Make("Road", world);
			road.AddComponent<MeshRenderer>();
			var scroll = road.AddComponent<MaterialOffset>();
			scroll.run = run;
			scroll.multiplier = 10f;

			var scenery = Scenes.Add<EnvironmentObjects>("Scenery", world);
			scenery.enabled = true;
			scenery.maxObjects = 3;
			scenery.sampleObj = Scenes.Add<SpriteRenderer>("SceneryItem", scenery.transform, 0, -100).gameObject;
			scenery.parents = new[] { Scenes.Make("SceneryTop", scenery.transform), Scenes.Make("SceneryBottom", scenery.transform) };
			scenery.borderLL = -4f;
			scenery.borderLR = -3f;
			scenery.borderRL = 3f;
			scenery.borderRR = 4f;
			scenery.borderBottom = -5f;
			scenery.borderTop = 5f;

			items = Scenes.Add<ItemsController>("Items", world);
			items.type = ItemsController.ItemType.Item;
			items.run = run;
			items.itemOnScreenInSeconds = 0.5f;
			ItemsScript coinItem = Item("Coin", items, 0.5f, 1f, -20f);
			coinItem.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
			coinItem.gameObject.AddComponent<ParticleSystem>();
			coinItem.gameObject.AddComponent<Halo>();
			var coin = coinItem.gameObject.AddComponent<Coin>();
			coin.counter = coins;
			coin.soundEffects = sounds;
			coin.effect = Scenes.Add<ParticleContoller>("CoinEffect", world, -20f, -100f).gameObject;
			coin.effect.AddComponent<ParticleSystem>();
			coin.effect.GetComponent<ParticleContoller>().destroyOnFinish = true;
			coinItem.actions = Scenes.Calls(coin, "TakeCoin");
			ItemsScript flashItem = Item("Flash", items, 0.1f, 1f, -22f);
			var flash = flashItem.gameObject.AddComponent<FlashController>();
			flash.collider = flashItem.gameObject.AddComponent<BoxCollider2D>();
			flash.collider.isTrigger = true;
			flash.items = items;
			flashItem.actions = Scenes.Calls(flash, "FlashTaken", cameraScript, "Flash", sounds, "PlayOnFlashTaken");
			ItemsScript zoomItem = Item("ZoomOut", items, 0.05f, 1f, -24f);
			var zoomOut = zoomItem.gameObject.AddComponent<ZoomOut>();
			zoomOut.srend = zoomItem.GetComponent<SpriteRenderer>();
			zoomOut.coll = zoomItem.gameObject.AddComponent<CircleCollider2D>();
			zoomOut.coll.isTrigger = true;
			zoomItem.actions = Scenes.Calls(zoomOut, "TakeItem", cameraScript, "ZoomOut", sounds, "PlayOnZoomOutTaken");
			items.items = new[] { coinItem, flashItem, zoomItem };

			// One obstacle template a lane; the chance of a launch grows with the speed, from the start rule to the
			// end rule.
			obstacles = Scenes.Add<ObstaclesControllerOptimized>("Obstacles", world);
			obstacles.type = ItemsController.ItemType.Obstacle;
			obstacles.run = run;
			obstacles.itemOnScreenInSeconds = 0.6f;
			SpeedVsProb startRule = obstacles.gameObject.AddComponent<SpeedVsProb>();
			startRule.speed = Constant.INI_SPEED;
			startRule.probabilityOfAppeareance = 0.35f;
			SpeedVsProb endRule = obstacles.gameObject.AddComponent<SpeedVsProb>();
			endRule.speed = 0.2f;
			endRule.probabilityOfAppeareance = 0.7f;
			obstacles.items = new ItemsScript[run.columns];
			for (int i = 0; i < run.columns; i++)
			{
				GameObject go = Picture("Obstacle" + i, obstacles.transform, "", 20f + 2 * i, -100f);
				go.tag = "Obstacle";
				go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
				go.AddComponent<Rigidbody2D>().gravityScale = 0f;
				var obstacle = go.AddComponent<ObstacleScriptOptimized>();
				obstacle.run = run;
				obstacle.father = obstacle._father = obstacles;
				obstacle.column = i;
				obstacle.speed = 0.01f * (i % 3);
				obstacle.initialRule = startRule;
				obstacle.finalRule = endRule;
				obstacle.destroyOnCollision = true;
				obstacle.rowLocated = true;
				obstacle.initialPosition = new Vector3(0, 7f, 0);
				obstacle.actions = Scenes.Calls(rider, "GameOver");
				obstacles.items[i] = obstacle;
			}

			GameObject borders = Scenes.Make("Borders", world, 0, -8f);
			borders.tag = "Borders";
			borders.AddComponent<Rigidbody2D>().isKinematic = true;
			var edge = borders.AddComponent<BoxCollider2D>();
			edge.isTrigger = true;
			edge.size = new Vector2(20f, 1f);

			var map = Scenes.Add<ReSkinMap>("Map", world);
			map.stateManager = tutorial;
			map.maps = System.Array.ConvertAll(MapNames, Map);
			map.road = road;
			map.mapMesh = Mesh("Ground");
			map.leastBg = Mesh("Background");
			map.leftSideTop = Mesh("LeftSideTop");
			map.leftSideBottom = Mesh("LeftSideBottom");
			map.rightSideTop = Mesh("RightSideTop");
			map.rightSideBottom = Mesh("RightSideBottom");
			map.obstacle = obstacles.gameObject;
			map.enabledEnv = true;
			map.environmentController = scenery.gameObject;
			map.panda = steering;
			map.motorcycle = run.motorcycle;

			// The turns: from triggerTurns on, the camera rolls over (TweenRotation) after a warning arrow.
			turns = Scenes.Add<TurnsController>("Turns", world);
			turns.camera = cam.gameObject;
			turns.cameraScript = cameraScript;
			turns.gameObject.AddComponent<UIPlayTween>().tweenTarget = cam.gameObject;
			turns.turnsNotifier = Scenes.Sprite("TurnAlert", ui).gameObject;
			turns.turnsNotifier.AddComponent<UIPlayTween>();
			turns.panda = steering;
			turns.minTimeInterval = 8f;
			turns.maxTimeInterval = 14f;
			turns.durationGUIAlert = 1.5f;
			turns.guiWidgets = new UIWidget[] { score.score, coins.coins, speed.GetComponent<UILabel>() };
			turns.speedometer = Picture("Speedometer", world, "speedometer", 1.8f, -4.5f).GetComponent<SpriteRenderer>();
		}

		/// <summary>
		/// After the last crash: the results panel with restart and home, the challenge check and its pop-up, the
		/// new-best label; and the back key's pop-up.
		/// </summary>
		void Results()
		{
			results = Scenes.Add<GUIBarEnabler>("Results", ui);
			var panel = results.gameObject.AddComponent<TweenController>();
			panel.position = Scenes.Tween<TweenPosition>(results.gameObject, 0.5f);
			panel.position.from = new Vector3(0, -600f, 0);
			panel.scale = Scenes.Tween<TweenScale>(results.gameObject, 0.5f);
			panel.scale.from = new Vector3(0.5f, 0.5f, 1f);
			panel.coll = results.gameObject.AddComponent<BoxCollider>();
			score.restart = panel;
			Scenes.Button("RestartButton", results.transform, "", run, "RestartLevel");
			Scenes.Button("HomeButton", results.transform, "", run, "GoToHome");
			newBest = Scenes.Text("NewBest", results.transform, "").gameObject.AddComponent<NewBestTrigger>();
			newBest.GetComponent<LabelManager>().acceptEmptyKeyString = false;
			newBest.score = score;
			newBest.congrats = newBest.gameObject.AddComponent<ParticleSystem>();
			results.gameObject.SetActive(false);

			// The challenges: checked at game over against the race's totals; each completed one is replaced, and
			// the pop-up shows the old three, the check mark, then the new one marked "new".
			var list = Scenes.Add<ChallengeList>("ChallengeList", root.transform);
			list.coinCounter = coins.gameObject;
			challenges = list.gameObject.AddComponent<ChallengeValidation>();
			challenges.chList = list;
			PopUpCaller challengesPopUp = MenuScene.PopUp("Challenges", ui, "challenges", "challenge_completed", Scenes.Make("Challenges", ui));
			challengesPopUp.acceptEvents = challengesPopUp.cancelEvents = Scenes.Calls(challengesPopUp, "Terminate");
			list.challengePopUpCaller = challengesPopUp.gameObject;
			var shower = challengesPopUp.popUp.AddComponent<ChallengeListShower>();
			shower.labels = new LabelManager[3];
			shower.labelsSolid = new UILabel[3];
			shower.icons = new IconManager[3];
			shower.labelNew = new LabelNew[3];
			shower.iconCheck = new LabelNew[3];
			for (int i = 0; i < 3; i++)
			{
				Transform row = Scenes.Make("Challenge" + i, shower.transform).transform;
				shower.labels[i] = Scenes.Text("Text", row, "");
				shower.labels[i].lType = LabelManager.LabelType.Challenge;
				shower.labelsSolid[i] = shower.labels[i].GetComponent<UILabel>();
				shower.icons[i] = Scenes.Sprite("Icon", row).gameObject.AddComponent<IconManager>();
				shower.labelNew[i] = Scenes.Text("New", row, "new").gameObject.AddComponent<LabelNew>();
				shower.labelNew[i].gameObject.SetActive(false);
				shower.iconCheck[i] = Scenes.Sprite("Check", row, "check").gameObject.AddComponent<LabelNew>();
				shower.iconCheck[i].gameObject.SetActive(false);
			}
			list.shower = shower.gameObject;

			// The back key (StateManagerJS sends Initialize to the objects tagged "Home") asks to leave the race.
			PopUpCaller leave = MenuScene.PopUp("Home", ui, "pause", "home", Scenes.Make("Home", ui));
			leave.tag = "Home";
			leave.acceptEvents = Scenes.Calls(run, "GoToHome");
			leave.cancelEvents = Scenes.Calls(leave, "Terminate");
		}

		/// <summary>
		/// The tutorial, shown while ks_tutorial is unset: a tip on the turbo (its gauges showcased), then one on the
		/// hearts (their buyer showcased), then the countdown. In a played race the same toast shows one random tip.
		/// </summary>
		void Tutorial()
		{
			toast = Scenes.Add<ToastController>("Toast", ui);
			toast.label = Scenes.Text("ToastText", toast.transform, "");
			var style = toast.label.gameObject.AddComponent<TutorialTextStyle>();
			style.stateManager = state;
			style.label = toast.label.GetComponent<UILabel>();
			style.customStyle = true;
			style.fontSize = 40;
			style.fontColor = Color.white;
			style.effect = UILabel.Effect.Outline;
			style.linespaceY = 10;
			toast.button = Scenes.Button("ToastButton", toast.transform, "", toast, "Accept").gameObject;
			toast.onAccept = Scenes.Calls(toast, "FadeOut");
			toast.gameObject.SetActive(false);

			GameObject tips = Scenes.Make("Tips", ui);
			tipTurbo = Tip(tips, "tutorial_turbo", true);
			tipHearts = Tip(tips, "tutorial_hearts", false);
		}

		TooltipsCaller Tip(GameObject tips, string key, bool atStart)
		{
			var tip = tips.AddComponent<TooltipsCaller>();
			tip.tc = toast;
			tip.stateManager = state;
			tip.initializeAtStart = atStart;
			tip.maxTooltipsNumber = 5;
			tip.keyString = key;
			tip.deltaPositionButton = new Vector3(0, -120f, 0);
			return tip;
		}

		/// <summary>The inspector's event lists, which join the parts.</summary>
		void Events()
		{
			countdown.onFinished = Scenes.Calls(run, "CountdownEnded", score, "InitializeScore", items, "InitializeItems",
				obstacles, "InitializeItems", controls, "Enable", tipTurbo, "HideTooltips");
			rub.onRubChange = Scenes.Calls(turboGauge, "UpdateTurboCharger", multiplier, "IncreaseMultiplier", sounds, "PlayOnRubObstacle");
			life.onLifeDecrease = Scenes.Calls(multiplier, "RestartMultiplier", sounds, "PlayOnLifeDecreased");
			turboGauge.onTurboFull = Scenes.Calls(turboButton, "EnableButton", sounds, "PlayOnBoostReady");
			turboGauge.onTurbo = Scenes.Calls(sounds, "PlayOnBoostLaunched");
			turboMeter.onTurbo = Scenes.Calls(sounds, "PlayOnBoostExecution");
			newBest.onBestScore = Scenes.Calls(sounds, "PlayOnNewScore");
			brake.onBrake = Scenes.Calls(sounds, "PlayOnBrake");
			turboGauge.onTurboEmpty = Scenes.Calls(turboButton, "DisableButton");
			turboButton.onClick = Scenes.Calls(turboGauge, "Turbo", turboMeter, "Turbo");
			pauseButton.pauseActions = Scenes.Calls(pause, "pauseGame", score, "ToggleScoreCounter");
			score.onTriggerTurns = Scenes.Calls(turns, "Initialize");

			// The last crash: the run slows to a stop, the buy-heart button hides, the crash sounds, the race's totals
			// go to StateManagerJS, the score is saved, the challenges are checked (and the coins saved); the score
			// grows, then the results panel comes in, or at the tutorial's end the tutorial is saved as played and the
			// menu loads.
			rider.onCrash = Scenes.Calls(run, "GameOver", items, "GameOver", obstacles, "GameOver", rub, "GameOver",
				turboButton, "GameOver", turns, "GameOver", buyer, "GameOver", buyer, "DisableButton", speed, "GameOver",
				pauseButton, "Disable", controls, "Disable", sounds, "PlayOnCrash", score, "StopScript", score, "SaveScore",
				challenges, "ValidateChallenges", score, "TweenScale");
			rider.onMenuAfterCrash = Scenes.Calls(results, "EnableBar");
			results.onEnable = Scenes.Calls(results.GetComponent<TweenController>(), "PlayCrashTween", newBest, "CheckIfNewBest");
			score.onTweenEndTutorial = Scenes.Calls(state, "TutorialEnded", run, "GoToHome");

			tipTurbo.onAccept = Scenes.Calls(turboGauge, "StopShowCase", turboGauge, "Enable", turboMeter, "StopShowCase",
				life, "StartShowCase", tipHearts, "Initialize");
			tipHearts.onAccept = Scenes.Calls(life, "StopShowCase", toast, "FadeOut", countdownHider, "Invert");
		}

		/// <summary>A map's entry, with blank placeholder art named after the map and its particles, which wait
		/// inactive until ReSkinMap turns on the selected map's.</summary>
		MapComponents Map(string name)
		{
			string art = name.ToLowerInvariant();
			return new MapComponents
			{
				name = name,
				roadMaterial = new Material { name = art + "_road" },
				groundMaterial = new Material { name = art + "_ground" },
				mapTheme = new AudioClip { name = art + "_theme" },
				leftSideTextures = new[] { new Material { name = art + "_left_bottom" }, new Material { name = art + "_left_top" } },
				rightSideTextures = new[] { new Material { name = art + "_right_bottom" }, new Material { name = art + "_right_top" } },
				obstacleI = Scenes.Art(art + "_obstacle_i"),
				obstacleS0 = Scenes.Art(art + "_obstacle_s0"),
				obstacleS1 = Scenes.Art(art + "_obstacle_s1"),
				launchParticles = Particles(art + "_launch_particles", world),
				rearParticles = Particles(art + "_rear_particles", panda.transform),
				optMapParticles = new[] { Particles(art + "_particles_0", world), Particles(art + "_particles_1", world) },
				soundOnSuddenChange = Sound(Scenes.Make(art + "_tires", world), "tires"),
				environmentSprites = new[] { Scenes.Art(art + "_scenery_0"), Scenes.Art(art + "_scenery_1") },
				lessCommonSprites = new NonCommonElements[0],
				envObjLeft = true,
				envObjRight = name != Constant.DEFAULT_MAP,
			};
		}

		static GameObject Particles(string name, Transform parent)
		{
			GameObject particles = Scenes.Add<ParticleSystem>(name, parent).gameObject;
			particles.SetActive(false);
			return particles;
		}

		MeshRenderer Mesh(string name)
		{
			return Scenes.Add<MeshRenderer>(name, world);
		}

		/// <summary>A falling item's template (a coin or a flash), kept off screen.</summary>
		ItemsScript Item(string name, ItemsController father, float probability, float speedMultiplier, float x)
		{
			var item = Picture(name, father.transform, name.ToLowerInvariant(), x, -100f).AddComponent<ItemsScript>();
			item.run = run;
			item.father = father;
			item.probabilityOfAppeareance = probability;
			item.speedMultiplier = speedMultiplier;
			item.rowLocated = true;
			item.initialPosition = new Vector3(0, 7f, 0);
			return item;
		}
	}

	/// <summary>A world object showing a blank placeholder picture.</summary>
	static GameObject Picture(string name, Transform parent, string art, float x, float y)
	{
		GameObject go = Scenes.Make(name, parent, x, y);
		go.AddComponent<SpriteRenderer>().sprite = art.Length > 0 ? Scenes.Art(art) : null;
		return go;
	}

	/// <summary>A sound source that waits until the game plays it.</summary>
	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.playOnAwake = false;
		if (clip.Length > 0) source.clip = new AudioClip { name = clip };
		return source;
	}
}
