// The start: the splash scene, built as Unity's scene file would hold it. Code91Controller shows the ball and the
// letters after its delay; the letters' fade-in hands on to Evolve, which turns the ball into the logo and then
// calls Completed; its onCompleted runs CallNextScene (the intro until the tutorial was played, else the menu).
using UnityEngine;

public static class SplashScene
{
	public static void Build()
	{
		Scenes.MainCamera();

		var code91 = Scenes.Add<Code91Controller>("Code91");
		GameObject ball = Picture("Ball", code91.transform);
		GameObject letters = Picture("Letters", code91.transform);
		var fadeIn = letters.AddComponent<TweenAlpha>();
		fadeIn.from = 0f;
		fadeIn.to = 1f;

		GameObject logo = Picture("Logo", code91.transform);
		logo.GetComponent<SpriteRenderer>().enabled = false;
		logo.AddComponent<TweenRotation>().enabled = false;
		var evolve = logo.AddComponent<Evolve>();
		evolve.scale = logo.AddComponent<TweenScale>();
		evolve.scale.enabled = false;
		evolve.ball = ball;
		evolve.animated = true;
		evolve.items = new[] { Scenes.Art("logo_1"), Scenes.Art("logo_2"), Scenes.Art("logo_3"), Scenes.Art("logo_4"), Scenes.Art("logo_5") };
		evolve.onFinish = Scenes.Calls(code91, "Completed");
		fadeIn.onFinished = Scenes.Calls(evolve, "EvolveIt");

		code91.audio = code91.gameObject.AddComponent<AudioSource>();
		code91.audio.clip = new AudioClip { name = "code91" };
		code91.audio.playOnAwake = false;
		code91.initialDelay = 0.5f;
		code91.ball = ball;
		code91.letters = letters;
		code91.children = new[] { ball, letters, logo };
		code91.loadNextScene = true;
		code91.videoSceneName = Scenes.Intro;
		code91.menuSceneName = Scenes.Menu;
		code91.onCompleted = Scenes.Calls(code91, "CallNextScene");
	}

	/// <summary>A hidden object showing a placeholder picture of its name.</summary>
	static GameObject Picture(string name, Transform parent)
	{
		GameObject go = Scenes.Make(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = Scenes.Art(name.ToLowerInvariant());
		go.SetActive(false);
		return go;
	}
}
