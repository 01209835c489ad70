// J1 splash and intro: where the splash goes, and the intro's trailer from the language pick to the menu.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	/// <summary>
	/// Tutorial 0 with sound on must lead to the intro with the splash's sound playing; tutorial 1
	/// with sound off must lead to the menu with it silent.
	/// </summary>
	[Theory]
	[InlineData(0, 1, Scenes.Intro, true)]
	[InlineData(1, 0, Scenes.Menu, false)]
	public void SplashGoesToTheIntroUntilTheTutorialWasPlayed(int tutorial, int sound, string next, bool soundPlayed)
	{
		PlayerPrefs.SetInt("ks_tutorial", tutorial);
		PlayerPrefs.SetInt("ks_sound_enabled", sound);
		Load(Scenes.Splash);
		Run(5f);

		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(soundPlayed, Code91Controller.Instance.audio.isPlaying);
	}

	[Fact]
	public void LanguageClickPlaysTheShotsInTurnThenTheMenu()
	{
		Load(Scenes.Intro);
		// The shots and the two actors are taken by reference before the click, because
		// GameObject.Find would miss them once their shots are switched off.
		Scene[] shots = Find<CameraScreenAdapter>().scenes;
		GameObject[] actors = shots.SelectMany(s => s.actors).ToArray();
		Transform scope = actors.First(a => a.GetComponent<SniperPath>()).transform;
		Transform moto = actors.First(a => a.GetComponent<ZoomToMoto>()).transform;
		Click("SpanishButton");

		var played = new List<string>();
		// Steps one frame at a time until the scene changes, capped at 60 seconds of game time.
		// Each shot is recorded when it first shows, so played lists the shots in showing order.
		while (Application.loadedLevelName == Scenes.Intro && Time.time < 60f)
		{
			Scene[] showing = shots.Where(s => s != null && s.gameObject.activeSelf).ToArray();
			Assert.True(showing.Length <= 1);
			if (showing.Length == 1 && played.LastOrDefault() != showing[0].name) played.Add(showing[0].name);
			Host.Step(Frame);
		}

		Assert.Equal(shots.Select(s => s.name), played);
		Assert.True(Vector3.Distance(new Vector3(0.5f, -0.5f, 0), scope.position) < 0.01f, "the scope ends its SniperShot path");
		Assert.True(Vector3.Distance(new Vector3(3, -2, 0), moto.position) < 0.01f, "the moto view ends its ZoomToMoto path");
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("ks_tutorial"));
		Assert.Equal(0, PlayerPrefs.GetInt("ks_controls_visible"));
	}

	[Theory]
	[InlineData(SystemLanguage.Spanish, "Spanish")]
	[InlineData(SystemLanguage.Unknown, "English")]
	public void WithoutAClickTheSystemLanguageIsTakenAndTheTrailerStarts(SystemLanguage system, string saved)
	{
		Application.systemLanguage = system;
		Load(Scenes.Intro);
		Run(16f);
		// Restored at once, since systemLanguage is a static field that would otherwise carry into
		// later tests.
		Application.systemLanguage = SystemLanguage.English;

		Assert.Equal(saved, PlayerPrefs.GetString("ks_language"));
		Assert.False(GameObject.Find("LanguagePanel"));
		Assert.True(Find<CameraScreenAdapter>().scenes[0].gameObject.activeSelf);
	}
}
