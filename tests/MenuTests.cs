// The menu's jobs (first use, version pop-up, settings, gas, challenges, language) played through the menu scene as
// the start builds it, and the challenge checks that the race's results rest on.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{

	/// <summary>
	/// Reads the level the gas bar shows, not the saved key, so the asserts check what the menu
	/// worked out on load.
	/// </summary>
	static float Gas { get { return Find<GasBar>().actualValue; } }

	/// <summary>A tank left at gas, its refill clock stamped minutesAgo.</summary>
	static void LeaveGas(float gas, double minutesAgo)
	{
		PlayerPrefs.SetFloat("ks_gas", gas);
		// The stamp is DateTime's default string in the current culture, pushed back by minutesAgo
		// so the next menu load sees that much time away.
		PlayerPrefs.SetString("ks_gas_time", DateTime.Now.AddMinutes(-minutesAgo) + "");
	}

	[Fact]
	public void FirstUseRefusesAnEmptyNameAndSavesAGivenOne()
	{
		// With fresh prefs the menu opens on the first-use pop-up, and the play button only
		// appears once a name is saved.
		Load(Scenes.Menu);
		Assert.Equal(Text("first_use_title"), Label("FirstUseTitle"));
		Assert.Null(GameObject.Find("PlayButton"));

		Click("FirstUseCancel");
		// Cancelling does not close the pop-up; after 0.7 s its title turns to the local-name
		// prompt.
		Run(0.7f);
		Assert.Equal(Text("local_name"), Label("FirstUseTitle"));

		// An empty name is refused: the title turns to the valid-name text and no username key is
		// written.
		GameObject.Find("NameInput").GetComponent<UILabel>().text = "";
		Click("FirstUseAccept");
		Assert.Equal(Text("valid_name"), Label("FirstUseTitle"));
		Assert.False(PlayerPrefs.HasKey("ks_username"));

		GameObject.Find("NameInput").GetComponent<UILabel>().text = "Ana";
		Click("FirstUseAccept");
		Assert.Null(GameObject.Find("FirstUsePopUp"));
		Assert.Equal("Ana", Label("PlayerName"));
		Assert.Equal("Ana", PlayerPrefs.GetString("ks_username"));
		// Saving a name also writes ks_firstuse_menu as 0, the value the version pop-up test sets
		// by hand to mean first use is over.
		Assert.Equal(0, PlayerPrefs.GetInt("ks_firstuse_menu"));
		Assert.NotNull(GameObject.Find("PlayButton"));
	}

	[Fact]
	public void TheVersionPopUpShowsOnceAfterTheFirstUse()
	{
		Load(Scenes.Menu);
		// During first use the version pop-up stays hidden, even after 0.6 s.
		Run(0.6f);
		Assert.Null(GameObject.Find("VersionPopUp"));

		PlayerPrefs.SetInt("ks_firstuse_menu", 0);
		Load(Scenes.Menu);
		Run(0.6f);
		Assert.Equal(Text("version_1_1"), Label("VersionMessage"));
		Click("VersionAccept");
		Assert.Null(GameObject.Find("VersionPopUp"));

		// After it is accepted, a third load shows it no more, so the acceptance itself is saved.
		Load(Scenes.Menu);
		Run(0.6f);
		Assert.Null(GameObject.Find("VersionPopUp"));
	}

	[Fact]
	public void TheMusicToggleSavesItsSettingAndStopsAndStartsTheMusic()
	{
		Load(Scenes.Menu);
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);

		Click("MusicToggle");
		// Each click flips the saved flag, the AudioSource and the sprite together; the second
		// click brings all three back on.
		Assert.Equal(0, PlayerPrefs.GetInt("ks_music_enabled"));
		Assert.False(music.isPlaying);
		Assert.Equal("music_off", GameObject.Find("MusicToggle").GetComponent<UISprite>().spriteName);

		Click("MusicToggle");
		Assert.Equal(1, PlayerPrefs.GetInt("ks_music_enabled"));
		Assert.True(music.isPlaying);
		Assert.Equal("music_on", GameObject.Find("MusicToggle").GetComponent<UISprite>().spriteName);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void TheRaceShowsItsControlsAsTheMenuSettingSays(int clicks, bool shown)
	{
		// First use and tutorial marked done, so the menu has its play button and the race goes
		// straight to the countdown; one click hides the controls and two show them, so the
		// setting starts on and each click flips it.
		PlayerPrefs.SetInt("ks_firstuse_menu", 0);
		PlayerPrefs.SetInt("ks_tutorial", 1);
		Load(Scenes.Menu);
		for (int i = 0; i < clicks; i++) Click("ShowControls");

		Click("PlayButton");
		Assert.Equal(Scenes.Race, Application.loadedLevelName);
		Host.Step(Frame);
		// The controls are looked for only after the race has started, which is waited for up to
		// 200 frames.
		for (int i = 0; i < 200 && !RunningEffect.isGameStarted(); i++) Host.Step(Frame);
		Assert.Equal(shown, GameObject.Find("Controls") != null);
	}

	[Fact]
	public void TimeAwayRefillsTenUnitsPerFiveMinutesAndASecondStartSeesIt()
	{
		// A first start where dates put the day first: the tank is full and its button says so.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// With no saved tank the first start fills it to 100 and marks the buy button full; the
		// culture is put back in finally even if Load throws.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { Load(Scenes.Menu); }
		finally { CultureInfo.CurrentCulture = culture; }
		Assert.Equal(100, Gas);
		Assert.Equal("full_gas", GameObject.Find("BuyGasButton").GetComponent<UISprite>().spriteName);

		// 12 minutes away: two refills, and the 2 minutes left over carry into the countdown.
		LeaveGas(50, 12);
		Load(Scenes.Menu);
		// 50 plus two refills of 10 gives 70; 2 of the 5 minutes toward the next refill are
		// already used, leaving just under 3, shown as 2:59.
		Assert.Equal(70, Gas);
		Assert.Equal("2:59", Label("GasCountdown"));
		Assert.Equal(Text("gas"), Label("GasNext"));

		// Loading again at once still shows 70, so the time away is not counted twice; the sprite
		// named Bar8 stays empty and the next-refill label stays.
		Load(Scenes.Menu);
		Assert.Equal(70, Gas);
		Assert.Equal("gasbar_empty", GameObject.Find("Bar8").GetComponent<UISprite>().spriteName);
		Assert.NotNull(GameObject.Find("GasNext"));
	}

	[Fact]
	public void BuyingGasFillsTheTankForFiveHundredCoinsAndWithTooFewShowsTheError()
	{
		// 600 coins pay the 500 price once, leaving 100 coins and a full tank.
		PlayerPrefs.SetInt("ks_coins", 600);
		LeaveGas(50, 1);
		Load(Scenes.Menu);

		Click("BuyGasButton");
		Assert.Equal("500", Label("GasPrice"));
		Click("BuyGasAccept");
		Assert.Equal(100, Gas);
		Assert.Equal("100", Label("Coins"));
		Assert.Null(GameObject.Find("BuyGasPopUp"));

		// StartGame takes 10 (100 to 90); a second buy with only 100 coins changes neither tank
		// nor coins and turns the price label into the red not-enough text.
		Find<GasTimer>().StartGame();
		Click("BuyGasButton");
		Click("BuyGasAccept");
		Assert.Equal(90, Gas);
		Assert.Equal(100, PlayerPrefs.GetInt("ks_coins"));
		Assert.Equal(Text("not_enough_coins"), Label("GasPrice"));
		Assert.Equal(Color.red, GameObject.Find("GasPrice").GetComponent<UILabel>().color);
	}

	[Fact]
	public void AWhatsAppInviteAddsFourUnits()
	{
		// The invite takes the tank from 40 to 80, both shown and saved.
		LeaveGas(40, 1);
		Load(Scenes.Menu);

		Click("BuyGasButton");
		Click("WhatsAppButton");
		Assert.Equal(80, Gas);
		Assert.Equal(80, PlayerPrefs.GetFloat("ks_gas"));
	}

	[Fact]
	public void DiscardingAChallengeTakesItsPriceAndPicksAnotherOfTheSameDifficulty()
	{
		// 800 coins cover one 500 discard, leaving 300, too few for a second.
		PlayerPrefs.SetInt("ks_coins", 800);
		Load(Scenes.Menu);
		int first = PlayerPrefs.GetInt("ks_challenge_c1");
		string before = Label("Challenge1");

		Click("DiscardChallenge1");
		int next = PlayerPrefs.GetInt("ks_challenge_c1");
		Assert.NotEqual(first, next);
		// A challenge id keeps its level in id % 3 (24 = 8 × 3 + 0), and the first slot holds
		// level 0, so its replacement is another multiple of 3.
		Assert.Equal(0, next % 3);
		Assert.NotEqual(before, Label("Challenge1"));
		Assert.Equal("300", Label("Coins"));

		int second = PlayerPrefs.GetInt("ks_challenge_c2");
		Click("DiscardChallenge2");
		// With 300 coins the second discard keeps the slot and the coins and colors its price red.
		Assert.Equal(second, PlayerPrefs.GetInt("ks_challenge_c2"));
		Assert.Equal(300, PlayerPrefs.GetInt("ks_coins"));
		Assert.Equal(Color.red, GameObject.Find("DiscardPrice2").GetComponent<UILabel>().color);

		string after = Label("Challenge1");
		// Reloading shows the same text, so the replacement is saved, not drawn again.
		Load(Scenes.Menu);
		Assert.Equal(after, Label("Challenge1"));
	}

	[Fact]
	public void EachChallengeCheckPassesAtItsLevelsGoal()
	{
		Load(Scenes.Menu);
		ChallengeList list = Find<ChallengeList>();
		// check sets the level on ChallengesValidations, then runs the check the list returns for
		// that id and level.
		Func<int, int, bool> check = (id, level) => { ChallengesValidations.SetDifficulty(level); return list.GetFunction(id, level)(); };
		// none clears every counter the checks read and sets launched coins and flashes to 100, so
		// a count of 100 means every one was taken.
		Action none = () =>
		{
			StateManagerJS.score = StateManagerJS.rubCounts = StateManagerJS.coins = StateManagerJS.totalObstaclesEvaded = 0;
			StateManagerJS.picturesTaken = StateManagerJS.lifesBought = StateManagerJS.boostsLaunched = StateManagerJS.turnsCounter = 0;
			StateManagerJS.totalCoinsLaunched = StateManagerJS.totalFlashesLaunched = 100;
		};
		// The ids that count one run total, its goal at each level (2 and 3 fall back to the rub check).
		var counted = new (int id, Action<int> set, int[] goal)[]
		{
			(0, v => StateManagerJS.rubCounts = v, new[] { 10, 15, 20 }),
			(1, v => StateManagerJS.score = v, new[] { 1500, 2000, 2500 }),
			(2, v => StateManagerJS.rubCounts = v, new[] { 10, 15, 20 }),
			(3, v => StateManagerJS.rubCounts = v, new[] { 10, 15, 20 }),
			(4, v => StateManagerJS.coins = v, new[] { 40, 50, 60 }),
			(6, v => StateManagerJS.totalObstaclesEvaded = v, new[] { 80, 110, 140 }),
			(9, v => StateManagerJS.boostsLaunched = v, new[] { 1, 2, 3 }),
			(10, v => StateManagerJS.turnsCounter = v, new[] { 1, 2, 3 }),
			(11, v => StateManagerJS.lifesBought = v, new[] { 5, 8, 10 }),
			// Flashes all taken; the score goal decides.
			(7, v => { StateManagerJS.picturesTaken = 100; StateManagerJS.score = v; }, new[] { 1000, 1500, 2000 }),
			// No heart bought, no turbo used; the score goal decides.
			(8, v => StateManagerJS.score = v, new[] { 1300, 1600, 1900 }),
			(12, v => StateManagerJS.score = v, new[] { 1300, 1600, 1900 }),
			// Every coin picked; the score must reach the window's low end.
			(5, v => { StateManagerJS.coins = 100; StateManagerJS.score = v; }, new[] { 800, 1000, 1200 }),
		};
		// Each counted goal must pass exactly at its value and fail one below at all three levels;
		// for example id 4 at level 1 passes at 50 coins and fails at 49.
		foreach (var c in counted)
			for (int level = 0; level < 3; level++)
			{
				none(); c.set(c.goal[level]);
				Assert.True(check(c.id, level), "id " + c.id + " level " + level + " at its goal");
				none(); c.set(c.goal[level] - 1);
				Assert.False(check(c.id, level), "id " + c.id + " level " + level + " below its goal");
			}

		// F5's score window ends 200 above its start, and its coin share must be above 60, 70, 80 percent.
		int[] high = { 1000, 1200, 1400 }, share = { 60, 70, 80 };
		// For id 5 at level 0 with all 100 coins: score 1000 passes and 1001 fails, and 60 of 100
		// coins fails because the share must be above 60.
		for (int level = 0; level < 3; level++)
		{
			none(); StateManagerJS.coins = 100; StateManagerJS.score = high[level];
			Assert.True(check(5, level));
			StateManagerJS.score = high[level] + 1;
			Assert.False(check(5, level));
			StateManagerJS.score = high[level]; StateManagerJS.coins = share[level];
			Assert.False(check(5, level));
		}
		// One heart bought fails F8, one turbo fails F12, at any score.
		none(); StateManagerJS.score = 5000; StateManagerJS.lifesBought = 1;
		Assert.False(check(8, 0));
		none(); StateManagerJS.score = 5000; StateManagerJS.boostsLaunched = 1;
		Assert.False(check(12, 0));
	}

	[Theory]
	[InlineData("Spanish", "Táctil", "Roza 10 obstáculos en una carrera")]
	[InlineData("Klingon", "", "")]
	public void LabelsAndChallengeTextsReadTheSavedLanguage(string language, string control, string challenge)
	{
		// ks_firstuse 0 skips the first-use pop-up, and challenge id 0 is the rub check at level
		// 0, whose goal of 10 the English text shows.
		PlayerPrefs.SetInt("ks_firstuse", 0);
		PlayerPrefs.SetInt("ks_challenge_c1", 0);
		Load(Scenes.Menu);
		Assert.Equal("Touch", Label("ControlLabel"));
		Assert.Equal("Rub 10 obstacles in one race", Label("Challenge1"));

		PlayerPrefs.SetString("ks_language", language);
		// Labels do not follow the saved language on their own; each UpdateLabel reads it again,
		// and an unknown language gives empty texts.
		Find<ControlLabel>().UpdateLabel();
		GameObject.Find("Challenge1").GetComponent<LabelManager>().UpdateLabel();
		Assert.Equal(control, Label("ControlLabel"));
		Assert.Equal(challenge, Label("Challenge1"));
	}
}
