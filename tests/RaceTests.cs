// The race (J7, J10–J13, J19, J20) through the example's race scene, and the gas check a race start rests on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	public RaceTests()
	{
		PlayerPrefs.SetInt("ks_tutorial", 1);
		// Tutorial done and refill stamp set to now, so each race goes to its countdown and the
		// tank changes only by starts.
		PlayerPrefs.SetString("ks_gas_time", DateTime.Now + "");
	}

	static float RiderX { get { return GameObject.Find("Panda").transform.position.x; } }

	[Fact]
	public void AStartTakesTenUnitsFromAFullTankAndIsRefusedWithFiveLeft()
	{
		Load(Scenes.Race);
		var gas = Find<GasController>();

		// A start takes 10 from a full tank: 90 saved and the needle at 72 degrees.
		Assert.True(gas.NewGame());
		Assert.Equal(90f, PlayerPrefs.GetFloat("ks_gas"));
		Assert.Equal(72f, gas.needle.transform.localEulerAngles.z, 3);

		PlayerPrefs.SetFloat("ks_gas", 5f);
		Load(Scenes.Race);
		// 5 is under the 10 a start needs, so NewGame refuses and takes nothing.
		Assert.False(Find<GasController>().NewGame());
		Assert.Equal(5f, PlayerPrefs.GetFloat("ks_gas"));
	}

	[Fact]
	public void ARaceRunsFromTheCountdownToGameOver()
	{
		Load(Scenes.Race);
		var countdown = GameObject.Find("Countdown").GetComponent<UILabel>();
		var shown = new List<string>();
		// Each new countdown text is kept once; the 10 s limit ends the loop if the race never
		// starts.
		while (!RunningEffect.isGameStarted() && Time.time < 10f)
		{
			Host.Step(Frame);
			if (countdown.text != "" && shown.LastOrDefault() != countdown.text) shown.Add(countdown.text);
		}
		Assert.Equal(new[] { "3", "2", "1", "Go!" }, shown);

		var run = Find<RunningEffect>();
		Assert.Equal(Motorcycle.getInitialSpeed(), run.speed);
		Run(1f);
		// After 1 s the speed has grown by at least 29 acceleration steps and stays at or under
		// the top speed, and the score has begun to count.
		Assert.InRange(run.speed, Motorcycle.getInitialSpeed() + 29 * Motorcycle.getAcceleration(), Motorcycle.getMaxSpeed());
		Assert.True(RunningEffect.getScore() > 0);

		// While the bike speeds up, the road's texture moves on by one frame at the new speed.
		Material road = GameObject.Find("Road").renderer.material;
		float offset = road.mainTextureOffset.y;
		Host.Step(Frame);
		// One frame later the road's offset has moved on by Frame times the offset speed, to 5
		// decimals.
		Assert.Equal(offset + Frame * Find<MaterialOffset>().speed, road.mainTextureOffset.y, 5);

		Input.SetTouch(new Vector2(100, 400), TouchPhase.Began);
		Run(0.5f);
		Input.ReleaseTouch();
		Host.Step(Frame);
		float left = RiderX;
		Assert.True(left < -1f, "a touch on the left half steers left");
		Input.PressKey(KeyCode.RightArrow);
		Run(0.3f);
		Input.ReleaseKey(KeyCode.RightArrow);
		Host.Step(Frame);
		Assert.True(RiderX > left + 0.5f, "the right arrow steers right");

		var life = Find<LifeScript>();
		var coins = Find<CoinCounter>();
		int hearts = life.activeHearts;
		bool heartLost = false, coinTaken = false;
		// Rides on until game over, at most 200 s; the flags are or-ed so a heart lost or a coin
		// taken at any frame is kept whatever later frames show.
		while (!run.isGameOver() && Time.time < 200f)
		{
			Host.Step(Frame);
			heartLost |= life.activeHearts < hearts;
			coinTaken |= coins.GetCoinCounter() > 0;
		}
		Assert.True(heartLost && coinTaken);
		// At game over the coins equal the counter's, speed is 0, the rider is gone, the results
		// show, and the shown score is the first saved score.
		Assert.Equal(coins.GetCoinCounter(), StateManagerJS.coins);
		Assert.True(StateManagerJS.totalObstaclesEvaded > 0 && StateManagerJS.totalCoinsLaunched > 0);
		Assert.Equal(0f, run.speed);
		Assert.Null(GameObject.Find("Panda"));
		Assert.NotNull(GameObject.Find("RestartButton"));
		Assert.Equal(PlayerPrefs.GetFloat("ks_score_1"), float.Parse(GameObject.Find("Score").GetComponent<UILabel>().text));
	}

	[Fact]
	public void WithoutTireFrictionATouchAndAHeldKeyPushTheRiderAside()
	{
		// moto_fric 0 turns off tire friction, so 1.5 s of touch pushes the rider out to the left
		// screen edge, half the screen width in units from the centre.
		PlayerPrefs.SetInt("moto_fric", 0);
		RideToGo();
		Input.SetTouch(new Vector2(100, 400), TouchPhase.Began);
		Run(1.5f);
		Input.ReleaseTouch();
		Host.Step(Frame);
		float left = RiderX;
		Assert.True(left <= -RunningEffect.getScreenWidthUnits() / 2, "a touch on the left half pushes the rider to the left edge");

		Input.PressKey(KeyCode.RightArrow);
		Run(2f);
		Input.ReleaseKey(KeyCode.RightArrow);
		Host.Step(Frame);
		Assert.True(RiderX > left + 0.3f, "the right arrow pushes the rider right");
	}

	/// <summary>A new copy of an item template (as ItemsController launches one), put dx beside the rider.</summary>
	static GameObject Launch(string template, float dx = 0f)
	{
		var item = GameObject.Find(template).GetComponent<ItemsScript>();
		item.CloneItem();
		// The clone is found beside its template by its "(Clone)" name, put dx to the side of the
		// rider, and given one frame to act.
		GameObject copy = item.transform.parent.Find(template + "(Clone)").gameObject;
		copy.transform.position = GameObject.Find("Panda").transform.position + new Vector3(dx, 0, 0);
		Host.Step(Frame);
		return copy;
	}

	[Fact]
	public void TheRacesItemsSoundsAndParticlesPlayAndTheHeartButtonIsGoneAtTheResults()
	{
		RideToGo();
		var sounds = Find<SoundEffectsHolder>();
		Assert.True(GameObject.Find("maya_launch_particles") && GameObject.Find("maya_rear_particles") && GameObject.Find("maya_particles_0"));
		Input.PressKey(KeyCode.LeftArrow);
		Host.Step(Frame);
		// Left then right reverses the turn, which must start the tire sound.
		Input.PressKey(KeyCode.RightArrow);
		Host.Step(Frame);
		Assert.True(GameObject.Find("maya_tires").GetComponent<AudioSource>().isPlaying, "a turn reversed plays the tire sound");

		GameObject zoom = Launch("ZoomOut");
		Run(1.5f);
		Assert.False(zoom.GetComponent<SpriteRenderer>().enabled || zoom.GetComponent<CircleCollider2D>().enabled);
		// Picking up the zoom item hides it, turns off its collider and widens the camera to 7.
		Assert.Equal(7f, Camera.main.orthographicSize);
		Launch("Flash");
		Assert.True(GameObject.Find("CameraFlash") && sounds.onFlashTaken.isPlaying && sounds.onZoomOutTaken.isPlaying);

		var life = Find<LifeScript>();
		int hearts = life.activeHearts;
		// Placed 1.2 to the side, the obstacle passes without costing a heart but whooshes.
		Launch("Obstacle0", 1.2f);
		Assert.Equal(hearts, life.activeHearts);
		Assert.True(GameObject.Find("Overtake").GetComponent<AudioSource>().isPlaying, "an obstacle passed at speed whooshes");

		// Running the obstacle's actions counts as a hit; 30 coins then show the heart button, and
		// 10 rub changes fill the turbo.
		EventDelegate.Execute(Find<ObstacleScriptOptimized>().actions);
		for (int i = 0; i < 30; i++) Find<CoinCounter>().AddCoin();
		Host.Step(Frame);
		Assert.NotNull(GameObject.Find("BuyHeartButton"));
		for (int i = 0; i < 10; i++) EventDelegate.Execute(Find<RubController>().onRubChange);
		Click("TurboButton");
		Assert.True(sounds.onLifeDecreased.isPlaying && sounds.onRubObstacle.isPlaying && sounds.onBoostReady.isPlaying
			&& sounds.onBoostLaunched.isPlaying && sounds.onBoostExecution.isPlaying);

		Run(5f);
		CrashOut();
		Run(8f);
		Assert.NotNull(GameObject.Find("RestartButton"));
		// At the results the heart button is gone.
		Assert.Null(GameObject.Find("BuyHeartButton"));
		Assert.True(sounds.onCrash.isPlaying && sounds.onNewScore.isPlaying);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void TiltSteersWhenTheControlSettingIsTilt(int control, bool steers)
	{
		PlayerPrefs.SetInt("ks_control", control);
		RideToGo();
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Run(0.5f);
		// Control 1 is tilt: a 0.5 sideways tilt moves the rider past 0.5 only then.
		Assert.Equal(steers, RiderX > 0.5f);
	}

	[Fact]
	public void BrakingByTiltPullsTheRiderBack()
	{
		RideToGo();
		float start = GameObject.Find("Panda").transform.position.y;
		Run(2f);
		float ahead = GameObject.Find("Panda").transform.position.y;
		Assert.True(ahead > start + 0.5f);
		// A forward tilt of 0.5 brakes: the rider, more than 0.5 ahead after 2 s, falls back near
		// its start within half a second.
		Input.acceleration = new Vector3(0, 0, 0.5f);
		Run(0.5f);
		Assert.True(GameObject.Find("Panda").transform.position.y < start + 0.1f);
	}

	[Fact]
	public void RubsFillTheTurboWhoseButtonSpeedsUpAndKeepsTheRiderSafe()
	{
		RunningEffect run = RideToGo();
		var life = Find<LifeScript>();
		for (int i = 0; i < 10; i++) EventDelegate.Execute(Find<RubController>().onRubChange);
		// 10 rubs fill the turbo and show the x2.5 multiplier.
		Assert.Equal("x2.5", GameObject.Find("Multiplier").GetComponent<UILabel>().text);

		float speed = run.speed;
		Click("TurboButton");
		// The turbo adds getTurbo to the speed and a hit during it costs no heart; 5 s later the
		// speed is under the top, and the boost is counted at the crash.
		Assert.Equal(speed + Motorcycle.getTurbo(), run.speed, 3);
		EventDelegate.Execute(Find<ObstacleScriptOptimized>().actions);
		Assert.Equal(life.maxHearts, life.activeHearts);
		Run(5f);
		Assert.True(run.speed < Motorcycle.getMaxSpeed());
		CrashOut();
		Assert.Equal(1, StateManagerJS.boostsLaunched);
	}

	[Fact]
	public void TheScoreTakesItsPlaceInTheTopFiveAndACompletedChallengeIsReplaced()
	{
		PlayerPrefs.SetFloat("ks_score_1", 10f);
		PlayerPrefs.SetFloat("ks_score_2", 5f);
		PlayerPrefs.SetInt("ks_firstuse", 0);
		PlayerPrefs.SetInt("ks_challenge_c1", 24);  // challenge_8.0: ride 1300 m without buying a heart
		PlayerPrefs.SetInt("ks_challenge_c2", 13);  // challenge_4.1: 50 coins
		PlayerPrefs.SetInt("ks_challenge_c3", 14);  // challenge_4.2: 60 coins
		RideToGo();
		var rider = Find<PandaScript2>();
		rider.enableCrashes = false; // as during a turbo, so that the ride reaches 1300 m
		while (int.Parse(Label("Score")) < 1300 && Time.time < 200f) Host.Step(Frame);
		rider.enableCrashes = true;
		CrashOut();
		int score = int.Parse(Label("Score"));
		int coins = Find<CoinCounter>().coinCounter;
		Run(8f);

		Assert.True(score >= 1300);
		// A score of 1300 or more takes first place and 10 and 5 move to second and third; the
		// fourth key stays unset, read as -1.
		Assert.Equal(new[] { score, 10f, 5f, -1f }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetFloat("ks_score_" + i, -1f)));
		Assert.Equal("New record!", GameObject.Find("NewBest").GetComponent<UILabel>().text);

		int replacement = PlayerPrefs.GetInt("ks_challenge_c1");
		// Only the completed first-slot challenge is replaced, by another level-0 id; xp becomes 1
		// and the first challenge is marked new.
		Assert.True(replacement != 24 && replacement % 3 == 0, "another challenge of the easy level");
		Assert.Equal(new[] { 13, 14 }, new[] { PlayerPrefs.GetInt("ks_challenge_c2"), PlayerPrefs.GetInt("ks_challenge_c3") });
		Assert.Equal(1, PlayerPrefs.GetInt("ks_xp"));
		Assert.Equal(coins, StateManagerJS.coins * 2);
		Assert.Equal(coins, PlayerPrefs.GetInt("ks_coins"));
		Assert.True(Find<ChallengeListShower>().labelNew[0].gameObject.activeSelf);
	}

	[Fact]
	public void AHeartIsBoughtOnlyWithEnoughCoins()
	{
		RideToGo();
		var life = Find<LifeScript>();
		var coins = Find<CoinCounter>();
		EventDelegate.Execute(Find<ObstacleScriptOptimized>().actions);
		// After a hit, 29 coins are one short; the 30th shows the button, and buying refills the
		// hearts and empties the counter.
		for (int i = 0; i < 29; i++) coins.AddCoin();
		Host.Step(Frame);
		Assert.Null(GameObject.Find("BuyHeartButton"));

		coins.AddCoin();
		var buyer = GameObject.Find("BuyHeartButton").GetComponent<LifeBuyer>();
		Click("BuyHeartButton");
		Assert.Equal(life.maxHearts, life.activeHearts);
		Assert.Equal(0, coins.GetCoinCounter());
		Assert.Equal(60, buyer.heartPrice);

		CrashOut();
		// The bought heart is counted when the race ends.
		Assert.Equal(1, StateManagerJS.lifesBought);
	}

	[Fact]
	public void PauseStopsTheRunAndResumeRestartsItAndTheBackKeyLeadsHome()
	{
		RideToGo();
		var score = GameObject.Find("Score").GetComponent<UILabel>();
		Run(2f);
		Click("PauseButton");
		Run(1f);
		// After a 1 s settle the paused score is read; 2 s more must leave it and the running flag
		// unchanged.
		string paused = score.text;
		Run(2f);
		Assert.False(RunningEffect.isGameRunning());
		Assert.Equal(paused, score.text);

		Click("PauseButton");
		Run(2f);
		Assert.True(RunningEffect.isGameRunning());
		Assert.True(int.Parse(score.text) > int.Parse(paused));

		// A pause and a resume within one refresh of the score leave it counting at its one pace.
		int before = int.Parse(score.text);
		Run(3f);
		int pace = int.Parse(score.text) - before;
		string shown = score.text;
		while (score.text == shown) Host.Step(Frame);
		Click("PauseButton");
		Run(0.4f);
		Click("PauseButton");
		before = int.Parse(score.text);
		Run(3f);
		Assert.InRange(int.Parse(score.text) - before, pace, pace * 3 / 2);

		// Escape opens the home prompt, and accepting it loads the menu.
		Input.PressKey(KeyCode.Escape);
		Host.Step(Frame);
		Click("HomeAccept");
		Host.Step(Frame);
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
	}

	[Fact]
	public void ARestartTakesTenUnitsAndIsRefusedWithTooLittleGas()
	{
		// From 15 the first restart leaves 5 and builds a new run; the second finds 5, under 10,
		// so the old run stays and the gas error shows.
		PlayerPrefs.SetFloat("ks_gas", 15f);
		RideToGo();
		CrashOut();
		var first = Find<RunningEffect>();
		Click("RestartButton");
		Host.Step(Frame);
		Assert.Equal(5f, PlayerPrefs.GetFloat("ks_gas"));
		Assert.NotSame(first, Find<RunningEffect>());

		CrashOut();
		var second = Find<RunningEffect>();
		Click("RestartButton");
		Assert.Same(second, Find<RunningEffect>());
		Assert.Equal(5f, PlayerPrefs.GetFloat("ks_gas"));
		Assert.NotNull(GameObject.Find("GasErrorPopUp"));
	}

	[Theory]
	[InlineData(true, 5, "highway_obstacle_i")]
	[InlineData(false, 3, "maya_obstacle_i")]
	public void TheTutorialsDemoRaceHasFiveHeartsAndTheDefaultMapWhateverIsSaved(bool demo, int hearts, string obstacle)
	{
		// The demo race ignores the saved 3 hearts and has 5 with highway obstacles; the normal
		// race uses the saved 3 and the maya map.
		PlayerPrefs.SetInt("moto_hearts", 3);
		Host.Build(() => RaceScene.BuildRace(demo));
		Host.Step(Frame);

		Assert.Equal(hearts, Find<LifeScript>().activeHearts);
		Assert.Equal(hearts, UnityEngine.Object.FindObjectsOfType(typeof(HeartScript)).Length);
		Assert.Equal(obstacle, Find<ObstaclesControllerOptimized>().items[0].GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TheTutorialRaceShowsItsPartsAndItsEndIsSavedForTheNextStart()
	{
		// With no tutorial key the race opens its toasts instead of the countdown.
		PlayerPrefs.DeleteKey("ks_tutorial");
		Load(Scenes.Race);
		var toast = GameObject.Find("ToastText").GetComponent<UILabel>();
		Assert.Equal("Tap the turbo to speed up!", toast.text);
		Assert.Null(GameObject.Find("Countdown"));
		Click("ToastButton");
		Assert.Equal("Crashes cost hearts. Lose them all and the race is over.", toast.text);
		Assert.NotNull(GameObject.Find("BuyHeartButton"));
		Click("ToastButton");
		Run(5f);
		Assert.True(RunningEffect.isGameStarted());

		CrashOut();
		Run(2f);
		// The tutorial's end saves ks_tutorial as 1 and returns to the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("ks_tutorial"));
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);

		// Resetting the host and registering the scenes again starts anew, and the saved key then
		// gives a race with its countdown.
		Host.Reset();
		Scenes.RegisterAll();
		Load(Scenes.Race);
		Assert.True(Find<StateManagerJS>().tutorialLaunched);
		Assert.NotNull(GameObject.Find("Countdown"));
	}

	[Theory]
	[InlineData(null, "maya", 0)]
	[InlineData("Highway", "highway", 3)]
	public void TheSavedMapDressesTheRoadTheObstaclesAndTheScenery(string map, string art, int onTheRight)
	{
		// No saved map gives the maya art with no scenery on the right; Highway has 3 pieces
		// there.
		if (map != null) PlayerPrefs.SetString("ks_itemselected_Map", map);
		Load(Scenes.Race);

		string[] obstacles = { "_obstacle_i", "_obstacle_s0", "_obstacle_s1", "_obstacle_s1", "_obstacle_s1" };
		Assert.Equal(obstacles.Select(o => art + o), Find<ObstaclesControllerOptimized>().items.Select(i => i.GetComponent<SpriteRenderer>().sprite.name));
		GameObject[] scenery = Find<EnvironmentObjects>().objectsTop;
		Assert.Equal(3, scenery.Count(o => o.transform.localPosition.x < 0));
		Assert.Equal(onTheRight, scenery.Count(o => o.transform.localPosition.x > 0));
		Assert.All(scenery, o => Assert.StartsWith(art + "_scenery_", o.GetComponent<SpriteRenderer>().sprite.name));
		Assert.Equal(art + "_road", GameObject.Find("Road").renderer.material.name);
		Assert.Equal(art + "_theme", Find<GameAudioController>().music.clip.name);
	}

	[Theory]
	[InlineData(0.5f, 0.24f)]
	[InlineData(0.01f, 0.14f)]
	[InlineData(0.2f, 0.2f)]
	public void TheBikesTopSpeedIsClampedSavedAndReadBackByAwake(float set, float kept)
	{
		Motorcycle.SetMaxSpeed(set);
		// SetMaxSpeed clamps into 0.14 to 0.24 and saves the result; zeroing the field makes the
		// race's Awake read it back from prefs.
		Motorcycle.maxSpeed = 0f;
		Load(Scenes.Race);

		Assert.Equal(kept, PlayerPrefs.GetFloat("moto_spee"));
		Assert.Equal(kept, Motorcycle.getMaxSpeed());
	}

	[Fact]
	public void TheMenuAndTheRaceStartWithoutErrors()
	{
		var log = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured during both scenes and put back in finally; any "Error:" or
		// "Exception:" in it fails the test, with the log as the message.
		Console.SetOut(log);
		try
		{
			Load(Scenes.Menu);
			Run(2f);
			Load(Scenes.Race);
			Run(10f);
		}
		finally { Console.SetOut(console); }

		Assert.Equal(Scenes.Race, Application.loadedLevelName);
		string text = log.ToString();
		Assert.False(text.Contains("Error:") || text.Contains("Exception:"), text);
	}
}
