/*
 * Drives a localized text button. Start waits for GameLanguage to finish loading, sets the text
 * from keyString, centers it, sizes its collider, then clones a black shadow copy. The clone is
 * flagged through setAsInstance before its own Start runs, so it skips centering and shadowing,
 * and the touch handlers ignore it. Touching swaps the parent SpriteRenderer between the normal
 * and pressed sprites and tints the text; releasing acts on keyString.
 */
using UnityEngine;
using System.Collections;

public class ButtonScript : MonoBehaviour
{

	public string keyString;

	public Sprite normal;
	public Sprite pressed;
	public Animator challengeListAnimator;

	/// <summary>
	/// True only on shadow clones; without it each clone would clone another shadow and react to
	/// touches.
	/// </summary>
	bool isInstance = false;
	TextMesh button;
	SpriteRenderer fatherSprite;

	/// <summary>
	/// Set by centerTextMesh and read by resizeCollider2D, so centering must run first.
	/// </summary>
	float textWidth;
	float textHeight;

	public virtual IEnumerator Start()
	{
				button = gameObject.GetComponent (typeof(TextMesh)) as TextMesh;
				fatherSprite = gameObject.GetComponentInParent (typeof(SpriteRenderer)) as SpriteRenderer;
				
				GameLanguage.initialize ();
				// Polls every 0.1 seconds; the text stays unset until loading finishes.
				while (!GameLanguage.areLanguagesLoaded()) {
						yield return new WaitForSeconds (0.1f);
						Debug.Log ("Waiting for languages to be loaded on path: " + Application.dataPath);
				}
				
				button.text = GameLanguage.gameLanguage.GetString (keyString);
				// The shadow clone keeps the offset putShadow gave it.
				if (!isInstance)
						centerTextMesh ();
				resizeCollider2D ();
		
				if (!isInstance) {
						yield return new WaitForSeconds (0.1f);
						putShadow (gameObject, Color.black);
				}

	}

	public virtual void centerTextMesh ()
	{
				textWidth = GameElements.getSpriteWidth (gameObject) * 2;
				textHeight = GameElements.getSpriteWidth (gameObject) * 2;

				// Screen x is half the screen width minus half the text width, converted to world
				// space; only x is applied.
				Vector3 resizedPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2 - textWidth / 2, transform.position.y, transform.position.z));

				transform.position = new Vector3 (resizedPos.x, this.transform.position.y, this.transform.position.z);
	}

	public virtual void resizeCollider2D ()
	{
				BoxCollider2D buttonCollider = gameObject.GetComponent (typeof(Collider2D)) as BoxCollider2D;
				Vector3 collOrigin = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0));
				// Dividing by local scale keeps the scaled collider at the text's on-screen width.
				Vector3 collEnd = Camera.main.ScreenToWorldPoint (new Vector3 (textWidth / transform.localScale.x, textHeight / transform.localScale.y, 0));
				buttonCollider.size = new Vector2 (collEnd.x - collOrigin.x, buttonCollider.size.y);
				// Shifting the center by half the width makes the collider extend rightward from
				// the pivot.
				buttonCollider.center = new Vector2 (buttonCollider.size.x / 2, buttonCollider.center.y);
	}

	public virtual void Update ()
	{
		
	}
	
	public virtual void OnTouchDown ()
	{
		if (!isInstance) {
						fatherSprite.sprite = pressed;
						button.color = Color.cyan;
				}
	}

	public virtual void OnTouchUp ()
	{
		if (!isInstance) {
						fatherSprite.sprite = normal;
						button.color = Color.white;

						// Only "play" and "challenges" act: one loads the race scene, the other
						// triggers the list's Enter animation.
						switch (keyString) {
						case "play":
								Application.LoadLevel ("Panda 2 - Race");
								break;
						case "settings":
								break;
						case "challenges":
								challengeListAnimator.SetTrigger ("Enter");
								break;
						case "top_scores":
								
								break;
						default:
								break;
						}
				}
	}

	public virtual void OnTouchStay ()
	{
		if (!isInstance) {
						fatherSprite.sprite = pressed;
						button.color = Color.cyan;
				}
	}
	
	public virtual void OnTouchExit ()
	{
		if (!isInstance) {
						fatherSprite.sprite = normal;
						button.color = Color.white;
				}
	}
	
	public virtual void setAsInstance (bool ins)
	{
		isInstance = ins;
	}


	/** Clone a text shadow of this button */
	public virtual TextMesh putShadow (GameObject ob, Color col)
	{
		TextMesh parent = ob.GetComponent (typeof(TextMesh)) as TextMesh;
		TextMesh son = Object.Instantiate (parent, parent.transform.position, Quaternion.identity) as TextMesh;

		// The shadow sits 0.1 right, 0.06 down and 0.01 further along z than the button.
		son.transform.position = new Vector3 (son.transform.position.x + 0.1f, son.transform.position.y - 0.06f, son.transform.position.z + 0.01f);
		son.color = col;
		(son.GetComponent (typeof(ButtonScript)) as ButtonScript).setAsInstance (true);

		Debug.Log ("Rotations: " + ob.transform.rotation.x + " " + ob.transform.rotation.y + " " + ob.transform.rotation.z);

		return son;
	}

}
