// The start: does the host's (Unity's) part for the game's scripts. It registers the game's scenes, loads the
// first one and steps frames, reading typed commands from standard input, one a line (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every command advances time in steps of this length, at 30 frames a second.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Host.LoadScene(Scenes.Splash);
		// One frame runs before the first command is read, so the splash has already had a frame.
		Host.Step(FrameTime);
		string line;
		// The loop ends on the quit command or at the end of input, when ReadLine returns null.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A failing command prints its message after "! " and the loop reads the next line.
			try { Execute(line.Trim(), Console.Out); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
	}

	/// <summary>Runs one typed command.</summary>
	public static void Execute(string line, TextWriter output)
	{
		// Blank lines and lines starting with # are skipped, so command scripts can hold comments.
		if (line.Length == 0 || line.StartsWith("#")) return;
		// Splits at the first space only: "hold LeftArrow 2" gives "hold" and "LeftArrow 2".
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click": Host.Click(Need(rest)); Host.Step(FrameTime); break;
			case "type":
				{
					string[] parts = rest.Split(new[] { ' ' }, 2);
					GameObject target = Need(parts[0]);
					UILabel label = target.GetComponent<UILabel>() ?? target.GetComponentInChildren<UILabel>();
					label.text = parts.Length > 1 ? parts[1] : "";
					Host.Step(FrameTime);
					break;
				}
			// The key is down for one frame step, then up for the next one.
			case "key": Input.PressKey(Key(rest)); Host.Step(FrameTime); Input.ReleaseKey(Key(rest)); Host.Step(FrameTime); break;
			case "hold":
				{
					string[] parts = rest.Split(' ');
					Input.PressKey(Key(parts[0]));
					// The second word is the hold time in seconds, run frame by frame.
					Host.Run(Number(parts[1]), FrameTime);
					Input.ReleaseKey(Key(parts[0]));
					Host.Step(FrameTime);
					break;
				}
			case "tilt":
				{
					string[] parts = rest.Split(' ');
					// Only x, and z when given, change; y keeps its value. "tilt 0.5" sets x to
					// 0.5 and leaves y and z as they were.
					Input.acceleration = new Vector3(Number(parts[0]), Input.acceleration.y, parts.Length > 1 ? Number(parts[1]) : Input.acceleration.z);
					Host.Step(FrameTime);
					break;
				}
			case "touch":
				{
					string[] parts = rest.Split(' ');
					Input.SetTouch(new Vector2(Number(parts[0]), Number(parts[1])), TouchPhase.Began);
					// Without a third number the touch lasts 0.2 seconds.
					Host.Run(parts.Length > 2 ? Number(parts[2]) : 0.2f, FrameTime);
					Input.ReleaseTouch();
					Host.Step(FrameTime);
					break;
				}
			case "wait": Host.Run(Number(rest), FrameTime); break;
			case "scene": Host.LoadScene(rest); Host.Step(FrameTime); break;
			case "show": Show(output); break;
			case "quit": Host.QuitRequested = true; break;
			default: output.WriteLine("! unknown command: " + words[0]); break;
		}
	}

	/// <summary>Prints the scene's name, then every active label's text and sprite's name.</summary>
	public static void Show(TextWriter output)
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>())
		{
			string path = Path(go.transform);
			// Labels and sprites print only while enabled; text meshes always print.
			foreach (UILabel label in go.GetComponents<UILabel>()) if (label.enabled) output.WriteLine("  label  " + path + ": " + label.text);
			foreach (TextMesh mesh in go.GetComponents<TextMesh>()) output.WriteLine("  text   " + path + ": " + mesh.text);
			foreach (UISprite sprite in go.GetComponents<UISprite>()) if (sprite.enabled) output.WriteLine("  sprite " + path + ": " + sprite.spriteName);
			foreach (SpriteRenderer r in go.GetComponents<SpriteRenderer>())
				if (r.enabled && r.sprite != null) output.WriteLine("  sprite " + path + ": " + r.sprite.name);
		}
	}

	/// <summary>
	/// Builds the path from the root down, for example "UI Root/GameSetup/PlayButton".
	/// </summary>
	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

	static GameObject Need(string name)
	{
		// GameObject.Find only sees active objects, so a hidden pop-up's buttons cannot be
		// clicked.
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}
	/// <summary>
	/// Key names are matched ignoring case, so "leftarrow" works.
	/// </summary>
	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
	/// <summary>
	/// The invariant culture makes "0.5" parse with a dot whatever the system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
