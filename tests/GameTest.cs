// The base of the tests: each starts the host afresh, with its own saved-preferences file and the example's scenes.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected const float Frame = 1f / 30f;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");

	protected GameTest()
	{
		Host.Reset();
		Host.PrefsPath = prefs;
		UnityEngine.Random.seed = 7;
		Scenes.RegisterAll();
	}

	/// <summary>Loads a scene as the game would and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Host.Step(Frame);
	}

	protected static void Run(float seconds) { Host.Run(seconds, Frame); }

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>Taps an NGUI object by name, as a player would.</summary>
	protected static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object named " + name);
		Host.Click(go);
		Host.Step(Frame);
	}

	/// <summary>Loads the race and runs until the countdown's Go! has started the run.</summary>
	protected static RunningEffect RideToGo()
	{
		Load(Scenes.Race);
		for (int i = 0; i < 200 && !RunningEffect.isGameStarted(); i++) Host.Step(Frame);
		Assert.True(RunningEffect.isGameStarted());
		return Find<RunningEffect>();
	}

	/// <summary>Obstacles hit the rider until the last heart is lost: each hit runs the obstacle's actions.</summary>
	protected static void CrashOut()
	{
		List<EventDelegate> hit = Find<ObstacleScriptOptimized>().actions;
		for (int i = 0; i < 10 && GameObject.Find("Panda") != null; i++) EventDelegate.Execute(hit);
		Assert.Null(GameObject.Find("Panda"));
		Host.Step(Frame);
	}

	protected static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	/// <summary>The English string table's text for key.</summary>
	protected static string Text(string key) { return new MultiLanguageSupport("Strings/system", "English").GetString(key); }

	public void Dispose()
	{
		Host.Reset();
		if (File.Exists(prefs)) File.Delete(prefs);
		File.Delete(Path.ChangeExtension(prefs, ".facebook.json"));
	}
}
