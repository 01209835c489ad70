// Stand-in for the Unity engine (host program, not rebuilt): time, input, screen, application, saved preferences,
// resources, logging and the web request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt; realtimeSinceStartup += dt;
			deltaTime = dt * timeScale; time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; timeScale = 1f; }
	}

	public enum KeyCode { None, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow, RightArrow, LeftArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	/// <summary>Input as the host sets it: keys pressed and released, touches, and the tilt.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }

		// Host side.
		public static void PressKey(KeyCode k) { held.Add(k); down.Add(k); }
		public static void ReleaseKey(KeyCode k) { if (held.Remove(k)) up.Add(k); }
		/// <summary>A touch for the next frame; Began is followed by Stationary until ReleaseTouch ends it.</summary>
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touchList.Clear();
			// tapCount is always 1 here, unlike Unity, which counts quick successive taps.
			touchList.Add(new Touch { position = position, phase = phase, tapCount = 1 });
		}
		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			for (int i = touchList.Count - 1; i >= 0; i--)
			{
				Touch t = touchList[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touchList.RemoveAt(i);
				else if (t.phase == TouchPhase.Began) { t.phase = TouchPhase.Stationary; touchList[i] = t; }
			}
		}
		public static void ReleaseTouch()
		{
			for (int i = 0; i < touchList.Count; i++) { Touch t = touchList[i]; t.phase = TouchPhase.Ended; touchList[i] = t; }
		}
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); acceleration = Vector3.zero; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// This is a fixed size that code can set, unlike Unity, whose read-only width and height
		/// report the actual screen.
		/// </summary>
		public static int width = 480, height = 800;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public enum SystemLanguage { English, Spanish, Unknown }
	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer, WindowsEditor }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		/// <summary>The machine's language (its UI culture, from LANG or LC_ALL): Spanish for es, English for en.</summary>
		public static SystemLanguage systemLanguage = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
		{
			"es" => SystemLanguage.Spanish,
			"en" => SystemLanguage.English,
			_ => SystemLanguage.Unknown,
		};
		/// <summary>
		/// Fixed at LinuxPlayer, whereas Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static int loadedLevel { get { return Host.CurrentSceneIndex; } }
		public static string loadedLevelName { get { return Host.CurrentScene; } }
		/// <summary>Loads the scene at the end of this frame, as Unity does.</summary>
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static void LoadLevel(int index) { Host.RequestLoad(Host.SceneName(index)); }
		/// <summary>
		/// Only logs the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[host] open URL " + url); }
		/// <summary>
		/// Only logs and sets Host.QuitRequested, while Unity closes the player.
		/// </summary>
		public static void Quit() { Debug.Log("[host] quit"); Host.QuitRequested = true; }
	}

	/// <summary>Saved preferences: a key/value store kept in a JSON file at Host.PrefsPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static Dictionary<string, object> Store()
		{
			if (values != null && loadedFrom == Host.PrefsPath) return values;
			Flush();
			values = new Dictionary<string, object>();
			loadedFrom = Host.PrefsPath;
			if (File.Exists(loadedFrom))
				foreach (var p in JsonDocument.Parse(File.ReadAllText(loadedFrom)).RootElement.EnumerateObject())
					values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? (object)p.Value.GetString()
						: p.Value.TryGetInt32(out int i) && !p.Value.GetRawText().Contains('.') ? (object)i : (object)(float)p.Value.GetDouble();
			return values;
		}
		static bool dirty;
		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (o, e) => Flush(); }
		internal static void Reload() { Flush(); values = null; }
		/// <summary>Writes what changed; the host calls it after each frame and at exit.</summary>
		internal static void Flush() { if (dirty) Save(); }
		public static void Save()
		{
			if (values == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));
			dirty = false;
		}
		static void Set(string key, object v) { Store()[key] = v; dirty = true; }
		static T Get<T>(string key, T fallback) { object v; return Store().TryGetValue(key, out v) && v is T ? (T)v : fallback; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		// A whole float comes back from the file as a number without a point (90f is saved as 90), read as an int.
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Store().TryGetValue(key, out v) && v is int ? (int)v : Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Store().ContainsKey(key); }
		public static void DeleteKey(string key) { Store().Remove(key); dirty = true; }
		public static void DeleteAll() { Store().Clear(); dirty = true; }
	}

	/// <summary>Reads Resources/ next to the program: a path names a file without its extension.</summary>
	public static class Resources
	{
		static readonly string[] TextExt = { ".txt", ".xml", ".json", ".bytes", ".csv" };
		static readonly string[] ImageExt = { ".png", ".jpg" };
		static readonly string[] AudioExt = { ".wav", ".ogg", ".mp3" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(Host.ResourcesPath, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).OrderBy(f => f)
				.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path) && Fits(f, type));
			return file == null ? null : Make(file, type);
		}
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static Object[] LoadAll(string path, Type type)
		{
			string full = Path.Combine(Host.ResourcesPath, path);
			var files = Directory.Exists(full) ? Directory.GetFiles(full, "*", SearchOption.AllDirectories).OrderBy(f => f).ToList() : new List<string>();
			if (File.Exists(full)) files.Add(full);
			string dir = Path.GetDirectoryName(full);
			if (Directory.Exists(dir)) files.AddRange(Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full)));
			return files.Where(f => Fits(f, type)).Select(f => Make(f, type)).Where(o => o != null).ToArray();
		}

		static bool Fits(string file, Type type)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (TextExt.Contains(ext)) return type.IsAssignableFrom(typeof(TextAsset));
			if (ImageExt.Contains(ext)) return type.IsAssignableFrom(typeof(Texture2D)) || type == typeof(Sprite);
			if (AudioExt.Contains(ext)) return type.IsAssignableFrom(typeof(AudioClip));
			return false;
		}
		static Object Make(string file, Type type)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (TextExt.Contains(ext)) return new TextAsset(File.ReadAllText(file)) { name = name };
			// A clip with a name only and no audio data, unlike Unity, which loads the sound.
			if (AudioExt.Contains(ext)) return new AudioClip { name = name };
			// The image file is never read: every image becomes a 1×1 texture, unlike Unity, which
			// loads its pixels and size.
			var texture = new Texture2D(1, 1) { name = name };
			return type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)) : (Object)texture;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
		/// <summary>
		/// Both DrawLine overloads do nothing, where Unity draws the line in the editor's Scene
		/// view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
	}

	/// <summary>A web request: a real GET that finishes in the background.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public WWW(string url)
		{
			this.url = url;
			task = Task.Run(async () =>
			{
				try
				{
					var response = await client.GetAsync(url);
					bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) error = ((int)response.StatusCode) + " " + response.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; bytes = new byte[0]; }
			});
		}
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(1, 1) { name = url }; } }
		public void Dispose() { }
	}
}
