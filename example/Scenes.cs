// The start: the scenes the game loads, registered by the names its code uses, and the small helpers that the
// scene builders share. Each builder creates what Unity's scene file would hold: objects, components and the
// inspector values the game's jobs need.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public const string Splash = "Splash";
	public const string Intro = "Intro";
	public const string Menu = "Panda 1 - Main_menu";
	public const string Race = "Panda 2 - Race";

	public static void RegisterAll()
	{
		Host.RegisterScene(Splash, SplashScene.Build);
		Host.RegisterScene(Intro, IntroScene.Build);
		Host.RegisterScene(Menu, MenuScene.Build);
		Host.RegisterScene(Race, RaceScene.Build);
	}

	/// <summary>A new object, under parent when given, at a local position.</summary>
	public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A new object holding one component.</summary>
	public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>The scene's main camera (tagged MainCamera), orthographic.</summary>
	public static Camera MainCamera(float orthographicSize = 5f)
	{
		var cam = Add<Camera>("Main Camera", null, 0, 0);
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.orthographicSize = orthographicSize;
		return cam;
	}

	/// <summary>An NGUI label.</summary>
	public static UILabel Label(string name, Transform parent, string text = "")
	{
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>An NGUI sprite.</summary>
	public static UISprite Sprite(string name, Transform parent, string spriteName = "")
	{
		var sprite = Add<UISprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>A label that shows keyString's text in the saved language (LabelManager).</summary>
	public static LabelManager Text(string name, Transform parent, string keyString)
	{
		var text = Label(name, parent).gameObject.AddComponent<LabelManager>();
		text.keyString = keyString;
		return text;
	}

	/// <summary>A tappable sprite whose onClick runs the calls (target, method, ...).</summary>
	public static UIButton Button(string name, Transform parent, string sprite, params object[] calls)
	{
		var button = Sprite(name, parent, sprite).gameObject.AddComponent<UIButton>();
		button.normalSprite = sprite;
		button.onClick = Calls(calls);
		return button;
	}

	/// <summary>A tween that waits, disabled, until the game's code plays it.</summary>
	public static T Tween<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	/// <summary>A blank placeholder picture named as the art would be.</summary>
	public static UnityEngine.Sprite Art(string name)
	{
		var texture = new Texture2D(1, 1) { name = name };
		return UnityEngine.Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
	}

	/// <summary>An EventDelegate list as the inspector would hold it: each pair is a target and a method name.</summary>
	public static List<EventDelegate> Calls(params object[] targetsAndMethods)
	{
		var list = new List<EventDelegate>();
		for (int i = 0; i + 1 < targetsAndMethods.Length; i += 2)
			list.Add(new EventDelegate((MonoBehaviour)targetsAndMethods[i], (string)targetsAndMethods[i + 1]));
		return list;
	}
}
