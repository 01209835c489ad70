using UnityEngine;

/// <summary>
/// The race's music and looping sounds (see AudioController). The music starts with the countdown,
/// the sounds with the race.
/// </summary>
public class GameAudioController : AudioController {

	void Awake () {
		instance = this;
		Initialize();
	}

	void Start () {
		InitializeSound();
	}

	/// <summary>
	/// Halves the music's volume, as after the last crash.
	/// </summary>
	public static void LowerMusicVolume () {
		if (instance == null) return;
		instance.music.volume = instance.music.volume * 0.5f;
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
