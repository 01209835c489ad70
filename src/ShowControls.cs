/*
 * Settings toggle with no extra click behaviour; Awake only fills the base key and sprite fields
 * from its inspector values.
 */
using UnityEngine;

public class ShowControls : SettingsToggle {

	public string keyString;
	public string spriteEnabled;
	public string spriteDisabled;

	protected new virtual void Start(){
		base.Start ();
	}

	void Awake(){
		_keyString = keyString;
		_spriteEnabled = spriteEnabled;
		_spriteDisabled = spriteDisabled;
	}
}
