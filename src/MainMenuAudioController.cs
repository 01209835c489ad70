using UnityEngine;

/// <summary>
/// The main menu's music and looping sounds (see AudioController); the settings toggles turn them
/// off and on.
/// </summary>
public class MainMenuAudioController : AudioController {

	void Awake () {
		instance = this;
	}

	void Start () {
		Initialize();
		InitializeMusic();
		InitializeSound();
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
}
