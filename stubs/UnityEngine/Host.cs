// Stand-in for the Unity engine (host program, not rebuilt): the frame loop, the scene loader and script messages.
// A host program (example/) or a test drives it: RegisterScene, LoadLevel, then Step or Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		static List<Component> deferred;
		static string nextScene;

		/// <summary>Where the saved preferences live (a test points it at a file of its own).</summary>
		public static string PrefsPath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
		/// <summary>The Resources folder that Resources.Load reads.</summary>
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>The scene being shown, as Application.loadedLevelName gives it.</summary>
		public static string CurrentScene { get; private set; } = "";
		public static int CurrentSceneIndex { get; private set; } = -1;
		public static int FrameCount { get; private set; }
		public static bool QuitRequested;

		/// <summary>Destroys every object and forgets the scenes, time, input and prefs loaded in memory.</summary>
		public static void Reset()
		{
			// As when the player quits: scripts get OnDisable and OnDestroy (and drop their static event handlers).
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear(); scenes.Clear(); sceneOrder.Clear(); pendingDestroy.Clear();
			nextScene = null; CurrentScene = ""; CurrentSceneIndex = -1; FrameCount = 0; QuitRequested = false;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Physics2D.Reset(); Camera.ResetMain();
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}
		public static string SceneName(int index) { return sceneOrder[index]; }

		/// <summary>Loads a scene now: destroys what is not kept, builds the new one and wakes its objects.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: it is not registered"); return; }
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
			CurrentScene = name; CurrentSceneIndex = sceneOrder.IndexOf(name);
			Build(build);
			Debug.Log("[host] scene " + name + " loaded");
		}
		internal static void RequestLoad(string name) { nextScene = name; }

		/// <summary>Runs code that creates objects as a scene would: their Awake and OnEnable come after it, once all fields are set.</summary>
		public static void Build(Action build)
		{
			bool outer = deferred == null;
			if (outer) deferred = new List<Component>();
			try { build(); }
			finally
			{
				if (outer)
				{
					var list = deferred; deferred = null;
					foreach (Component c in list) Wake(c);
				}
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		internal static void ComponentAdded(Component c)
		{
			if (deferred != null) deferred.Add(c); else Wake(c);
		}

		static void Wake(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || c.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && !mb.onEnabled) { mb.onEnabled = true; Messages.Call(mb, "OnEnable"); }
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			var all = Reached(go.transform).SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>().ToList();
			if (deferred != null && active) { deferred.AddRange(all); return; }
			foreach (MonoBehaviour mb in all)
			{
				if (active) Wake(mb);
				else
				{
					mb.StopAllCoroutines();
					if (mb.onEnabled) { mb.onEnabled = false; Messages.Call(mb, "OnDisable"); }
				}
			}
		}

		static IEnumerable<Transform> Reached(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToList())
				if (c.gameObject.activeSelf) foreach (Transform r in Reached(c)) yield return r;
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			var mb = b as MonoBehaviour;
			if (mb == null) return;
			if (enabled) { if (deferred != null) deferred.Add(mb); else Wake(mb); }
			else if (mb.onEnabled) { mb.onEnabled = false; Messages.Call(mb, "OnDisable"); }
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null)) return;
			pendingDestroy.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject)
			{
				var go = (GameObject)obj;
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) if (!(c is Transform)) DestroyNow(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.transform.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component && !(obj is Transform))
			{
				var c = (Component)obj;
				var mb = c as MonoBehaviour;
				if (mb != null)
				{
					mb.StopAllCoroutines(); mb.CancelInvoke();
					if (mb.onEnabled) { mb.onEnabled = false; Messages.Call(mb, "OnDisable"); }
					if (mb.awoken) Messages.Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>One frame of dt seconds: Start, Update, coroutines, Invoke, LateUpdate, 2D physics messages, destroys, then a requested scene load.</summary>
		public static void Step(float dt)
		{
			Time.Advance(dt);
			FrameCount++;
			var behaviours = Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour mb in behaviours)
				if (Runs(mb) && !mb.started) { mb.started = true; Messages.Call(mb, "Start"); }
			Physics2D.Simulate();
			foreach (MonoBehaviour mb in behaviours) if (Runs(mb) && mb.started) Messages.Call(mb, "Update");
			foreach (MonoBehaviour mb in behaviours) if (!mb.destroyed) mb.RunInvokes();
			foreach (MonoBehaviour mb in behaviours) if (!mb.destroyed) mb.RunCoroutines();
			foreach (MonoBehaviour mb in behaviours) if (Runs(mb) && mb.started) Messages.Call(mb, "LateUpdate");
			foreach (var d in pendingDestroy.Where(p => p.at <= Time.time).ToList()) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			PlayerPrefs.Flush();
			if (nextScene != null) { string s = nextScene; nextScene = null; LoadScene(s); }
		}
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		/// <summary>Steps frames of frameTime until seconds have passed.</summary>
		public static void Run(float seconds, float frameTime = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-6f && !QuitRequested; t += frameTime) Step(Math.Min(frameTime, seconds - t));
		}

		/// <summary>What a tap on an NGUI object does: OnClick to its components; a disabled collider takes no tap.</summary>
		public static void Click(GameObject go)
		{
			Collider c = go.GetComponent<Collider>();
			if (c == null || c.enabled) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>Unity's script messages, found by name on any component's public or private methods.</summary>
	static class Messages
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

		internal static MethodInfo Find(Type type, string name, bool hasArg, object arg)
		{
			MethodInfo best = null;
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					var ps = m.GetParameters();
					if (hasArg && ps.Length == 1 && (arg == null || ps[0].ParameterType.IsInstanceOfType(arg))) return m;
					if (ps.Length == 0 && best == null) best = m;
				}
			return best;
		}

		/// <summary>Calls a message on one component; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Call(Component c, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = Find(c.GetType(), name, hasArg, arg);
			if (m == null) return false;
			object result;
			try { result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			return true;
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool received = false;
			// Unity sends no message to an inactive object.
			if (go.activeInHierarchy) foreach (Component c in go.components.ToList())
				if (!c.destroyed) received |= Call(c, name, arg, hasArg);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
		}
	}
}
