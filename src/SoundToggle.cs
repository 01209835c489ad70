/*
 * Sound variant of the settings toggle. Awake copies the inspector key and sprites into the base
 * fields. A click also stops or starts the menu sound effects, besides saving the flag and
 * swapping the sprite.
 */
using UnityEngine;

public class SoundToggle : SettingsToggle {

	public string keyString;
	public string spriteEnabled;
	public string spriteDisabled;

	void Awake() {
		_keyString = keyString;
		_spriteEnabled = spriteEnabled;
		_spriteDisabled = spriteDisabled;
	}

	public override void OnClick(){

		if (enabled) {
			MainMenuAudioController.TerminateSound();
			PlayerPrefs.SetInt(_keyString,0);
		} else {
			PlayerPrefs.SetInt(_keyString,1);
			MainMenuAudioController.Initialize();
			MainMenuAudioController.InitializeSound();
		}

		enabled = !enabled;
		RefreshSprite ();
	}
}
