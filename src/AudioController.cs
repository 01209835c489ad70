using UnityEngine;

/// <summary>
/// The scene's music and looping sounds, shared by the menu's and the race's audio controllers. The
/// static methods act on the scene's one instance and play only while the saved settings allow it:
/// musicKeyString for the music (the key that MusicToggle is given) and ks_sound_enabled for the sounds.
/// </summary>
public class AudioController : MonoBehaviour {

	public AudioSource music;
	public AudioSource[] sounds;
	public string musicKeyString = "ks_music_enabled";

	protected static AudioController instance;
	protected static bool musicEnabled;
	protected static bool soundEnabled;

	/// <summary>
	/// Reads the saved settings again; the toggles call it after saving theirs.
	/// </summary>
	public static void Initialize () {
		if (instance == null) return;
		musicEnabled = PlayerPrefs.GetInt(instance.musicKeyString, 1) == 1;
		soundEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1;
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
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
