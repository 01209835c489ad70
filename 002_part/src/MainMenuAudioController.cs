using UnityEngine;

/// <summary>
/// The main menu's music and looping sounds. The static methods act on the scene's one instance
/// and play only while the saved settings allow it: musicKeyString for the music (the key that
/// MusicToggle is given) and ks_sound_enabled for the sounds.
/// </summary>
public class MainMenuAudioController : MonoBehaviour {

	public AudioSource music;
	public AudioSource[] sounds;
	public string musicKeyString = "ks_music_enabled";

	private static MainMenuAudioController instance;
	private static bool musicEnabled;
	private static bool soundEnabled;

	void Awake () {
		instance = this;
	}

	void Start () {
		Initialize();
		InitializeMusic();
		InitializeSound();
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}

	/// <summary>
	/// Reads the saved settings again; the toggles call it after saving theirs.
	/// </summary>
	public static void Initialize () {
		if (instance == null) return;
		musicEnabled = PlayerPrefs.GetInt(instance.musicKeyString, 1) == 1;
		soundEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1;
	}

	public static void InitializeMusic () {
		if (instance == null || !musicEnabled) return;
		if (!instance.music.isPlaying) {
			instance.music.Play();
		}
	}

	public static void InitializeSound () {
		if (instance == null || !soundEnabled) return;
		foreach (AudioSource sound in instance.sounds) {
			if (!sound.isPlaying) {
				sound.Play();
			}
		}
	}

	/// <summary>
	/// Stops the music until the setting is turned on again.
	/// </summary>
	public static void TerminateMusic () {
		musicEnabled = false;
		MuteMusic();
	}

	public static void TerminateSound () {
		soundEnabled = false;
		MuteSound();
	}

	/// <summary>
	/// Silences the music for a while (a video); InitializeMusic brings it back.
	/// </summary>
	public static void MuteMusic () {
		if (instance == null) return;
		instance.music.Stop();
	}

	public static void MuteSound () {
		if (instance == null) return;
		foreach (AudioSource sound in instance.sounds) {
			sound.Stop();
		}
	}
}
