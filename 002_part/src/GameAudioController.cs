using UnityEngine;

/// <summary>
/// The race's music and looping sounds. The static methods act on the scene's one instance and
/// play only while the saved settings allow it: musicKeyString for the music and ks_sound_enabled
/// for the sounds. The music starts with the countdown, the sounds with the race.
/// </summary>
public class GameAudioController : MonoBehaviour {

	public AudioSource music;
	public AudioSource[] sounds;
	public string musicKeyString = "ks_music_enabled";

	private static GameAudioController instance;
	private static bool musicEnabled;
	private static bool soundEnabled;

	void Awake () {
		instance = this;
		musicEnabled = PlayerPrefs.GetInt(musicKeyString, 1) == 1;
		soundEnabled = PlayerPrefs.GetInt("ks_sound_enabled", 1) == 1;
	}

	void Start () {
		InitializeSound();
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
	/// Halves the music's volume, as after the last crash.
	/// </summary>
	public static void LowerMusicVolume () {
		if (instance == null) return;
		instance.music.volume = instance.music.volume * 0.5f;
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

	/// <summary>
	/// Sets the music's clip, as the selected map's theme; music already playing restarts with it.
	/// </summary>
	public static void SetAudioClip (AudioClip clip) {
		if (instance == null) return;
		instance.music.clip = clip;
		if (instance.music.isPlaying) {
			instance.music.Stop();
			instance.music.Play();
		}
	}
}
