/*
 * Boolean setting stored in PlayerPrefs as 1 or 0 and shown by swapping sprite names on the same
 * object's UISprite and UIButton. Subclasses fill the key and sprite fields in Awake so they are
 * set before Start reads them.
 */
using UnityEngine;

public class SettingsToggle : MonoBehaviour {

	[HideInInspector]
	public bool enabled;
	public bool defaultDisabled;

	private UISprite sr;
	private UIButton button;

	protected string _keyString;
	protected string _spriteEnabled;
	protected string _spriteDisabled;

	protected virtual void Start(){

		// defaultDisabled chooses the value for a missing key: off when set, on otherwise.
		if (defaultDisabled) {
			enabled = (PlayerPrefs.GetInt(_keyString,0) == 1)? true : false;	
		} else {
			enabled = (PlayerPrefs.GetInt(_keyString,1) == 1)? true : false;	
		}
		
		sr = gameObject.GetComponent<UISprite> ();
		button = gameObject.GetComponent<UIButton> ();
		RefreshSprite ();
	}

	public virtual void OnClick(){

		if (enabled) {
			PlayerPrefs.SetInt(_keyString,0);
		} else {
			PlayerPrefs.SetInt(_keyString,1);
		}
		
		enabled = !enabled;
		RefreshSprite ();
	}

	/// <summary>
	/// Relies on Start having cached sr and button.
	/// </summary>
	protected void RefreshSprite(){
		if (enabled) {
			sr.spriteName = _spriteEnabled;
			button.normalSprite = _spriteEnabled;
		} else {
			sr.spriteName = _spriteDisabled;
			button.normalSprite = _spriteDisabled;
		}
	}
}
