// Stand-in for the Unity engine (host program, not rebuilt): plain state holders for what only renders or plays
// (renderers, materials, text meshes, animators, audio, particles, cameras) and the assets they hold.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
		/// <summary>
		/// Encodes the text as UTF-8, unlike Unity, whose bytes give the raw contents of the asset
		/// file.
		/// </summary>
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
	public class Texture : Object { public int width = 1, height = 1; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		/// <summary>
		/// Sized by the rect in pixels around the origin, unlike Unity, which divides by pixels per
		/// unit and offsets by the pivot that Create here ignores.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width, rect.height, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
		}
	}
	public class AudioClip : Object { public float length; }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public int sortingOrder;
		public Material material
		{
			// Returns the shared material itself, unlike Unity, which gives this renderer its own
			// copy on first access.
			get { if (sharedMaterial == null) sharedMaterial = new Material { name = name }; return sharedMaterial; }
			set { sharedMaterial = value; }
		}
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 1f; }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 size = sprite == null ? Vector3.zero : new Vector3(sprite.rect.width * Math.Abs(s.x), sprite.rect.height * Math.Abs(s.y), 0);
				return new Bounds(transform.position, size);
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public int fontSize;
	}
	/// <summary>The glow around an object; Unity keeps the type internal and scripts reach it by name ("Halo").</summary>
	public class Halo : Behaviour { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		/// <summary>The triggers set and not yet reset, in order (what an animation would react to).</summary>
		public readonly List<string> triggers = new List<string>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
		public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public string playing;
		public void Play(string state) { playing = state; }
	}
	public class Animation : Behaviour
	{
		public bool isPlaying;
		public string clip;
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string name) { clip = name; isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		/// <summary>The clips played one-shot, latest last (what a listener would have heard).</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		/// <summary>
		/// isPlaying stays true until Stop or Pause, unlike Unity, where it turns false when a clip
		/// that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }
	}

	public class ParticleSystem : Component
	{
		bool playing, paused;
		public float duration = 1f, startSpeed, startSize = 1f, startLifetime = 1f, emissionRate = 10f;
		public int maxParticles = 1000;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public bool isPlaying { get { return playing; } }
		public bool isPaused { get { return paused; } }
		public void Play() { playing = true; paused = false; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { playing = false; paused = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Pause() { playing = false; paused = true; }
		/// <summary>
		/// Clear does nothing and IsAlive follows only Play and Stop, unlike Unity, where Clear
		/// removes the particles and IsAlive stays true while any remain.
		/// </summary>
		public void Clear() { }
		public bool IsAlive() { return playing; }
		public bool IsAlive(bool withChildren) { return playing; }
	}

	public class Camera : Behaviour
	{
		static Camera cachedMain;
		public bool orthographic = true;
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				if (cachedMain != null && cachedMain.enabled && cachedMain.gameObject.activeInHierarchy && cachedMain.tag == "MainCamera") return cachedMain;
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return cachedMain = c;
				}
				return null;
			}
		}
		internal static void ResetMain() { cachedMain = null; }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect { get { return pixelRect.width / pixelRect.height; } }

		// Orthographic mapping: the screen's height spans 2 * orthographicSize world units around the camera.
		float UnitsPerPixel { get { return 2f * orthographicSize / pixelRect.height; } }
		/// <summary>
		/// Maps every camera orthographically and ignores its rotation, unlike Unity, which uses
		/// the full transform and perspective when orthographic is off.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect; Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - r.x - r.width / 2f) * UnitsPerPixel, c.y + (p.y - r.y - r.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Rect r = pixelRect; Vector3 c = transform.position;
			return new Vector3(r.x + r.width / 2f + (p.x - c.x) / UnitsPerPixel, r.y + r.height / 2f + (p.y - c.y) / UnitsPerPixel, p.z - c.z);
		}
	}

	public static class QualitySettings { public static int vSyncCount = 1; }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspectorAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeFieldAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
}

// UnibillPurchase imports Unity's UI namespace and uses none of it; a namespace exists only through a type.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
}
