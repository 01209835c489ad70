// The race's shop, video and Facebook jobs (J8, J16, J17, J18), played through the race scene as the start builds it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RaceShopTests : GameTest
{
	public RaceShopTests()
	{
		// Tutorial done and the refill stamp set to now, so races skip the tutorial and time away
		// does not change the tank.
		PlayerPrefs.SetInt("ks_tutorial", 1);
		PlayerPrefs.SetString("ks_gas_time", DateTime.Now + "");
		Unibiller.ResetForTest();
		// Every video shown in these tests ends as finished, so its reward is paid.
		Advertisement.NextResultForTest = ShowResult.Finished;
	}


	/// <summary>The last heart lost (CrashOut); the results panel shows and the coins count up.</summary>
	static void CrashOutToResults()
	{
		CrashOut();
		// 8 s lets the results panel appear and the coin count finish before anything is checked.
		Run(8f);
	}

	[Fact]
	public void BuyingGasInTheGasErrorPopUpFillsTheTankForFiveHundredCoinsAndWithTooFewShowsTheError()
	{
		// With an empty tank the restart opens the gas error pop-up at the 500 price.
		PlayerPrefs.SetFloat("ks_gas", 0f);
		PlayerPrefs.SetInt("ks_coins", 600);
		RideToGo();
		CrashOutToResults();
		Click("RestartButton");
		Assert.Equal("500", Label("GasPrice"));

		Click("GasErrorAccept");
		// 600 − 500 leaves 100 coins, saved and shown, with a full tank and the pop-up closed.
		Assert.Equal(100f, PlayerPrefs.GetFloat("ks_gas"));
		Assert.Equal(100, PlayerPrefs.GetInt("ks_coins"));
		Assert.Equal("100", Label("Coins"));
		Assert.Null(GameObject.Find("GasErrorPopUp"));

		// The second time 100 coins are too few: red not-enough text, coin icon hidden, tank and
		// coins unchanged.
		PlayerPrefs.SetFloat("ks_gas", 0f);
		RideToGo();
		CrashOutToResults();
		Click("RestartButton");
		Click("GasErrorAccept");
		UILabel price = GameObject.Find("GasPrice").GetComponent<UILabel>();
		Assert.Equal(Text("not_enough_coins"), price.text);
		Assert.Equal(Color.red, price.color);
		Assert.Null(GameObject.Find("GasPriceCoin"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("ks_gas"));
		Assert.Equal(100, PlayerPrefs.GetInt("ks_coins"));
	}

	[Fact]
	public void ACoinPackBoughtInTheRaceEndsUnpaidWithOrderErrorAndNoCoins()
	{
		PlayerPrefs.SetInt("ks_coins", 50);
		Load(Scenes.Menu); // The menu sets up billing first, as from the start; its handlers answer the race's purchases.
		RideToGo();
		CrashOutToResults();
		Click("CoinShopButton");
		Assert.Null(GameObject.Find("ShopLoading"));
		Assert.Equal("1200", Label("CoinPackCoins2"));
		Assert.Equal("1.99 USD", Label("CoinPackPrice2"));

		Click("CoinPack2");

		// The pack's purchase ends in an order error: the shop closes, the message shows and the
		// coins stay at 50.
		Assert.Null(GameObject.Find("CoinShopPopUp"));
		Assert.Equal(Text("order_error"), Label("OrderMessage"));
		Assert.Equal(50, PlayerPrefs.GetInt("ks_coins"));
		Assert.Equal("50", Label("Coins"));
	}

	[Fact]
	public void AFinishedVideoGivesTenCoinsAndTheMusicAndSoundComeBack()
	{
		PlayerPrefs.SetInt("ks_coins", 100);
		RideToGo();
		var audio = Find<GameAudioController>();
		CrashOutToResults();

		Host.Click(GameObject.Find("WatchVideoCoins"));
		// While the video plays, both the music and the first sound are stopped; after 1 s the
		// reward is paid and both play again.
		Assert.False(audio.music.isPlaying || audio.sounds[0].isPlaying);
		Run(1f);

		// 100 + 10 = 110, saved and shown.
		Assert.Equal(110, PlayerPrefs.GetInt("ks_coins"));
		Assert.Equal("110", Label("Coins"));
		Assert.Equal(Text("video_coin_reward_1") + 10 + Text("video_coin_reward_2"), Label("VideoRewardMessage"));
		Assert.True(audio.music.isPlaying && audio.sounds[0].isPlaying);
	}

	[Fact]
	public void AFinishedVideoDoublesTheRacesCoinsOnce()
	{
		PlayerPrefs.SetInt("ks_coins", 1000);
		RideToGo();
		var coins = Find<CoinCounter>();
		for (int i = 0; i < 40; i++) coins.AddCoin();
		CrashOutToResults();
		int saved = PlayerPrefs.GetInt("ks_coins");
		int raceCoins = coins.coinCounter;

		Click("WatchVideoMultiplier");
		Run(1f);

		// With S saved after the results and R race coins, the saved total becomes S − R + 2R; for
		// S = 1040 and R = 40 that is 1080, the label shows the same, and the button is gone so
		// the doubling happens once.
		Assert.Equal(saved - raceCoins + raceCoins * 2, PlayerPrefs.GetInt("ks_coins"));
		Assert.Equal((saved + raceCoins).ToString(), Label("Coins"));
		Assert.Null(GameObject.Find("WatchVideoMultiplier"));
	}

	[Fact]
	public void ARandomVideoRewardWithTheGasPickAddsABarToTheRacesGas()
	{
		PlayerPrefs.SetFloat("ks_gas", 50f);
		RideToGo();
		CrashOutToResults();

		UnityEngine.Random.seed = 1; // the reward's Random.Range(0, 3) gives 0: Gas
		Click("WatchVideoRandom");
		Run(1f);

		// The gas pick adds one bar of 10: 50 to 60, in prefs and in the controller.
		Assert.Equal(60f, PlayerPrefs.GetFloat("ks_gas"));
		Assert.Equal(60f, Find<GasController>().actualValue);
		Assert.Equal(Text("video_gas_reward_1") + 1 + Text("video_gas_reward_2"), Label("VideoRewardMessage"));
		Assert.Null(GameObject.Find("WatchVideoRandom"));
	}

	[Fact]
	public void TheScoreIsPostedOnlyOverALowerServerScoreOrNone()
	{
		Load(Scenes.Race);
		var fb = Find<FBCallerGame>();
		Func<string, bool> posts = json => fb.ShouldPostScore(new FBResult(json), 150f);

		// The score of 150 is posted over a lower server score (120) or an empty data list; an
		// equal or higher score, or an answer without data, is not posted.
		Assert.True(posts("{\"data\":[{\"score\":120}]}"));
		Assert.False(posts("{\"data\":[{\"score\":150}]}"));
		Assert.False(posts("{\"data\":[{\"score\":200}]}"));
		Assert.True(posts("{\"data\":[]}"));
		Assert.False(posts("{}"));
	}
}
