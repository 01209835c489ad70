// The start: the intro scene, built as Unity's scene file would hold it. A language button (LangPicker), or after
// 15 s untouched the system language (LanguagePicker, on the panel that a click hides first), saves ks_language and
// sends PlayVideo to the camera's CameraScreenAdapter, which plays the trailer shots (Scene) one after another: the
// sniper, the lab, the transformation, the break-out, the zoom to the moto, the demo race (the race's objects in
// demo mode) and the video. The video (VideoController) is the last shot's element and loads the menu once its
// frames are shown; the adapter's own nextScene is the same menu. The adapter's Start saves ks_tutorial, so the
// next start goes from the splash to the menu.
using UnityEngine;

public static class IntroScene
{
	public static void Build()
	{
		Camera cam = Scenes.MainCamera();
		var adapter = cam.gameObject.AddComponent<CameraScreenAdapter>();
		adapter.nextScene = Scenes.Menu;
		adapter.delay = 0.5f;

		GameObject paths = Scenes.Make("Paths");
		Path(paths, "SniperAim", new Vector3(-4, 2, 0), new Vector3(0, 0, 0), new Vector3(1, -1, 0));
		Path(paths, "SniperShot", new Vector3(1, -1, 0), new Vector3(0.5f, -0.5f, 0));
		Path(paths, "ZoomIn", new Vector3(0, 4, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 0));
		Path(paths, "ZoomToMoto", new Vector3(0, 0, 0), new Vector3(2, -1, 0), new Vector3(3, -2, 0));

		var panel = Scenes.Add<LanguagePicker>("LanguagePanel");
		TweenAlpha[] hiders = {
			Hider(Scenes.Label("EnglishButton", panel.transform, "English")),
			Hider(Scenes.Label("SpanishButton", panel.transform, "Español")),
			Hider(Scenes.Label("Title", panel.transform, "Language / Idioma")),
		};
		panel.screen = cam.gameObject;
		panel.initialDelay = 15f;
		panel.hiders = hiders;
		Picker(hiders[0], LangPicker.Langs.English, panel);
		Picker(hiders[1], LangPicker.Langs.Spanish, panel);

		adapter.scenes = new[] { SniperShot(), LabShot(), TransformationShot(), BreakOutShot(), MotoShot(), DemoRaceShot(), VideoShot() };
	}

	static Scene SniperShot()
	{
		Scene shot = Shot("SniperScene", 3.4f);
		var sniper = Scenes.Add<SniperPath>("Scope", shot.transform);
		sniper.aimType = iTween.EaseType.easeInOutSine;
		sniper.durationAim = 2f;
		sniper.fader = Fader(shot);
		sniper.panda = Art("Panda", shot, "panda_awake");
		sniper.pandaShot = Scenes.Art("panda_shot");
		sniper.pandaSleeping = Scenes.Art("panda_sleeping");
		sniper.pandaFalling1 = Scenes.Tween<TweenRotation>(sniper.panda.gameObject, 1f);
		sniper.pandaFalling1.to = new Vector3(0, 0, 90);
		sniper.pandaFalling2 = Scenes.Tween<TweenPosition>(sniper.panda.gameObject, 1f);
		sniper.pandaFalling2.to = new Vector3(0, -5, 0);
		shot.actors = new[] { sniper.gameObject };
		return shot;
	}

	static Scene LabShot()
	{
		Scene shot = Shot("LabScene", 4.6f);
		Art("Lab", shot, "lab");
		var zoom = Scenes.Add<LabFirstZoom>("LabView", shot.transform);
		zoom.durationZoom = 3.5f;
		zoom.zoomType = iTween.EaseType.easeInOutSine;
		zoom.fader = Fader(shot);
		zoom.lightning = Lightning(shot);
		shot.actors = new[] { zoom.gameObject };
		return shot;
	}

	static Scene TransformationShot()
	{
		Scene shot = Shot("TransformationScene", 5.2f);
		shot.messageCall = "PlayTransformation";
		var change = Scenes.Add<Transformation>("Transformation", shot.transform);
		change.lightning = Lightning(shot);
		change.yellowBgGo = Art("YellowBackground", shot, "yellow_bg").gameObject;
		Scenes.Tween<TweenPosition>(change.yellowBgGo, 0.5f);
		change.injectionGo = Art("Injection", shot, "injection").gameObject;
		Scenes.Tween<TweenPosition>(change.injectionGo, 0.5f).to = new Vector3(0, -1, 0);
		change.panda = Art("PandaFace", shot, "").gameObject;
		change.panda.AddComponent<UIPlayTween>();
		change.pandaFaces = new[] { Scenes.Art("panda_transformed") };
		change.reflection = change.gameObject.AddComponent<ParticleSystem>();
		shot.actors = new[] { change.gameObject };
		return shot;
	}

	static Scene BreakOutShot()
	{
		Scene shot = Shot("BreakOutScene", 4f);
		var breakOut = Scenes.Add<LabBreakOut>("BreakOut", shot.transform);
		breakOut.durationZoom = 2f;
		breakOut.rain = Art("Rain", shot, "rain").transform;
		breakOut.explosion = Art("Explosion", shot, "explosion").gameObject;
		breakOut.explosion.SetActive(false);
		breakOut.panda = Art("Panda", shot, "panda_moto").gameObject;
		breakOut.panda.SetActive(false);
		breakOut.fader = Fader(shot);
		breakOut.whiteScreen = Scenes.Tween<TweenAlpha>(Scenes.Sprite("WhiteScreen", shot.transform, "white").gameObject, 0.5f);
		breakOut.whiteScreen.from = 0f;
		breakOut.whiteScreen.to = 1f;
		breakOut.tweener = Scenes.Tween<TweenPosition>(breakOut.panda, 1f);
		breakOut.tweener.to = new Vector3(0, 2, 0);
		breakOut.lightning = Lightning(shot);
		shot.actors = new[] { breakOut.gameObject };
		return shot;
	}

	static Scene MotoShot()
	{
		Scene shot = Shot("MotoScene", 2.5f);
		Art("Moto", shot, "moto");
		var zoom = Scenes.Add<ZoomToMoto>("MotoView", shot.transform);
		zoom.durationZoom = 2.5f;
		zoom.aimType = iTween.EaseType.easeInOutSine;
		shot.actors = new[] { zoom.gameObject };
		return shot;
	}

	/// <summary>The demo race: the race's objects in demo mode (StateManagerTutorial.isTutorialOn), shown by this shot.</summary>
	static Scene DemoRaceShot()
	{
		Scene shot = Shot("DemoRaceScene", 6f);
		GameObject race = RaceScene.BuildRace(true);
		race.SetActive(false);
		shot.sceneElements = new[] { race };
		shot.actors = new GameObject[0];
		return shot;
	}

	static Scene VideoShot()
	{
		Scene shot = Shot("VideoScene", 2f);
		var video = Scenes.Add<VideoController>("Video", shot.transform);
		video.resource = "Intro";
		video.material = video.gameObject.AddComponent<MeshRenderer>().material;
		video.nextScene = Scenes.Menu;
		shot.actors = new GameObject[0];
		return shot;
	}

	/// <summary>A trailer shot, hidden until the adapter plays it.</summary>
	static Scene Shot(string name, float duration)
	{
		var shot = Scenes.Add<Scene>(name);
		shot.duration = duration;
		shot.sceneElements = new GameObject[0];
		shot.gameObject.SetActive(false);
		return shot;
	}

	static void Path(GameObject paths, string name, params Vector3[] nodes)
	{
		var path = Scenes.Add<iTweenPath>(name, paths.transform);
		path.pathName = name;
		path.nodes.AddRange(nodes);
	}

	/// <summary>A language button: its click saves the language and, once the hiders faded, sends PlayVideo.</summary>
	static void Picker(TweenAlpha button, LangPicker.Langs language, LanguagePicker panel)
	{
		var picker = button.gameObject.AddComponent<LangPicker>();
		picker.language = language;
		picker.parent = panel.gameObject;
		picker.screen = panel.screen;
		picker.hiders = panel.hiders;
	}

	static TweenAlpha Hider(UILabel label)
	{
		TweenAlpha fade = Scenes.Tween<TweenAlpha>(label.gameObject, 0.5f);
		fade.to = 0f;
		return fade;
	}

	/// <summary>The shot's black screen: it fades out when the shot starts and back in at its end.</summary>
	static TweenAlpha Fader(Scene shot)
	{
		TweenAlpha fade = Scenes.Tween<TweenAlpha>(Scenes.Sprite("Fader", shot.transform, "black").gameObject, 0.5f);
		fade.to = 0f;
		return fade;
	}

	/// <summary>A white flash that UIPlayTween shows and fades.</summary>
	static UIPlayTween Lightning(Scene shot)
	{
		GameObject flash = Scenes.Sprite("Lightning", shot.transform, "white").gameObject;
		Scenes.Tween<TweenAlpha>(flash, 0.3f).to = 0f;
		flash.SetActive(false);
		var play = shot.gameObject.AddComponent<UIPlayTween>();
		play.tweenTarget = flash;
		play.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterForward;
		return play;
	}

	static SpriteRenderer Art(string name, Scene shot, string picture)
	{
		var renderer = Scenes.Add<SpriteRenderer>(name, shot.transform);
		if (picture.Length > 0) renderer.sprite = Scenes.Art(picture);
		return renderer;
	}
}
