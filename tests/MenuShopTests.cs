// The menu's shop, video and Facebook jobs, played through the menu scene as the start builds it.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuShopTests : GameTest
{
	/// <summary>
	/// Puts the billing and Facebook classes back to their start and makes the next ad report
	/// Finished, so each test sets only what it changes.
	/// </summary>
	public MenuShopTests()
	{
		Unibiller.ResetForTest();
		FB.Reset();
		Advertisement.NextResultForTest = ShowResult.Finished;
	}


	/// <summary>
	/// Stores the gas together with the current time as a string, so the menu takes it as gas saved
	/// just now.
	/// </summary>
	static void SetGas(float gas)
	{
		PlayerPrefs.SetFloat("ks_gas", gas);
		PlayerPrefs.SetString("ks_gas_time", DateTime.Now + "");
	}

	[Fact]
	public void CoinPackPurchaseEndsUnpaidWithOrderError()
	{
		Load(Scenes.Menu);
		Click("ShopButton");
		Assert.Equal("1200", Label("CoinPackCoins2"));
		Assert.Equal("1.99 USD", Label("CoinPackPrice2"));

		// Pack 2 has not been marked paid, so after 1.5 seconds the purchase has failed: the popup
		// is gone, the message is order_error and the coins stay at 0.
		Click("CoinPack2");
		Run(1.5f);

		Assert.Null(GameObject.Find("ShopPopUp"));
		Assert.Equal(Text("order_error"), Label("OrderSentMessage"));
		Assert.Equal(0, PlayerPrefs.GetInt("ks_coins", 0));
		Assert.Equal("0", Label("Coins"));
	}

	[Fact]
	public void PaidCoinPackAddsItsCoinsAndCountsTheOrder()
	{
		PlayerPrefs.SetInt("ks_coins", 100);
		Unibiller.MarkPaidForTest("coins_3500");
		Load(Scenes.Menu);

		Click("ShopButton");
		Click("CoinPack3");
		Run(1.5f);

		// The 100 saved coins plus the 3500 of the paid pack give 3600, both saved and shown.
		Assert.Equal(3600, PlayerPrefs.GetInt("ks_coins", 0));
		Assert.Equal("3600", Label("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("orders_payed_2", 0));
		Assert.Equal(Text("order_success"), Label("OrderSentMessage"));
	}

	[Fact]
	public void BuyCrownsTakesTheLevelsPriceRefusesTooFewCoinsAndStopsAtLevelTen()
	{
		PlayerPrefs.SetInt("ks_coins", 250);
		Load(Scenes.Menu);

		Click("BuyCrownsButton");
		Assert.Equal("100", Label("CrownPrice"));
		Click("BuyCrownsAccept");
		// 250 − 100 leaves 150 coins, and the level goes from 0 to 1.
		Assert.Equal(150, PlayerPrefs.GetInt("ks_coins", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("ks_level", 0));
		Assert.Equal("150", Label("Coins"));
		Assert.Equal("1", Label("Crowns"));
		Assert.Null(GameObject.Find("BuyCrownsPopUp"));

		// Level 1 costs 200.
		Click("BuyCrownsButton");
		Click("BuyCrownsAccept");
		// With 150 coins against a price of 200, the purchase is refused: the price label shows
		// not_enough_coins, and coins and level stay as they were.
		Assert.Equal(Text("not_enough_coins"), Label("CrownPrice"));
		Assert.Equal(150, PlayerPrefs.GetInt("ks_coins", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("ks_level", 0));

		PlayerPrefs.SetInt("ks_level", 10);
		Click("BuyCrownsButton");
		// At level 10 the button opens the error popup instead of showing a price.
		Assert.NotNull(GameObject.Find("CrownsErrorPopUp"));
	}

	[Fact]
	public void FinishedVideoGivesGasWithItsMessageAndTheMusicComesBack()
	{
		SetGas(50);
		Load(Scenes.Menu);
		Run(3);
		Assert.NotNull(GameObject.Find("VideoIcon"));
		AudioSource music = Find<MainMenuAudioController>().music;

		// Host.Click is called without a step, so the check below sees the music stopped by the
		// click itself.
		Host.Click(GameObject.Find("WatchVideoButton"));
		Assert.False(music.isPlaying);
		Run(1);

		// The 50 gas plus the video's reward gives 70.
		Assert.Equal(70f, PlayerPrefs.GetFloat("ks_gas", 0));
		Assert.Equal(Text("video_gas_reward_1") + 2 + Text("video_gas_reward_2"), Label("VideoRewardMessage"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SkippedUnityAdsVideoGivesNothing()
	{
		SetGas(50);
		Advertisement.NextResultForTest = ShowResult.Skipped;
		Load(Scenes.Menu);
		Run(3);

		Click("WatchVideoButton");
		Run(1);

		Assert.Equal(50f, PlayerPrefs.GetFloat("ks_gas", 0));
		Assert.Null(GameObject.Find("VideoRewardPopUp"));
		Advertisement.NextResultForTest = ShowResult.Finished;
	}

	[Fact]
	public void InvitingFriendsGivesTenGasEachUpToFiveInvitesADay()
	{
		SetGas(30);
		Load(Scenes.Menu);
		Click("BuyGasButton");

		// The stand-in's three friends are invited each time: 3, then 6 today, then no more invites.
		Click("FacebookInviteButton");
		Assert.Equal(60f, PlayerPrefs.GetFloat("ks_gas", 0));
		Click("FacebookInviteButton");
		Assert.Equal(90f, PlayerPrefs.GetFloat("ks_gas", 0));
		Click("FacebookInviteButton");
		Run(1);

		// 30 + 3 × 10 = 60, then 90. The third click sends no request, so there are two requests,
		// the gas stays at 90 and the day's record ends in +6.
		Assert.Equal(90f, PlayerPrefs.GetFloat("ks_gas", 0));
		Assert.Equal(2, FB.AppRequests.Count);
		Assert.EndsWith("+6", PlayerPrefs.GetString("ks_daily_invites", ""));
		Assert.Equal(Text("max_friends_reached"), Label("FriendsInvitedMessage"));
	}

	[Fact]
	public void LoginButtonLogsInHidesItselfAndShowsTheName()
	{
		Load(Scenes.Menu);

		Click("FBLoginButton");

		Assert.Null(GameObject.Find("FBLoginButton"));
		Assert.Equal(FB.LocalUserName, Label("PlayerName"));
		Assert.Equal(1, PlayerPrefs.GetInt("ks_facebook_login", 0));
	}

	[Fact]
	public void AFacebookLoginOutlivesARestartAndTheNextRacePostsItsScore()
	{
		Load(Scenes.Menu);
		Click("FBLoginButton");

		// A second start with the same preferences.
		FB.Reset();
		Host.Reset();
		Scenes.RegisterAll();
		PlayerPrefs.SetInt("ks_tutorial", 1);
		Load(Scenes.Menu);
		Assert.Null(GameObject.Find("FBLoginButton"));
		Assert.Equal(FB.LocalUserName, Label("PlayerName"));
		RideToGo();
		Run(3f);
		CrashOut();

		string posted = null;
		FB.API("/me/scores", Facebook.HttpMethod.GET, r => posted = r.Text);
		// The scores read back from Facebook must hold the score saved for the race in ks_score_1.
		Assert.Contains("\"score\":" + PlayerPrefs.GetFloat("ks_score_1"), posted);
	}
}
