/*
 * Pause button that toggles RunningEffect's shared running flag and reshapes itself to match.
 * Paused, it shows the play sprite, widens its circle collider to radius 1.5 shifted 0.27 left and
 * sits at screen centre; running, it shows the pause sprite with radius 0.5 at its starting local
 * position. pauseGame does the toggle behind a 0.4-second click lockout, while detectState only
 * re-applies the look for the current flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PauseGame : MonoBehaviour 
{
	// Des/activar notTouchy al tener click en boton para evitar Clicks repetidos.
	public bool fastClickAvoider = true;
	
	public Sprite pause; // - Boton de pausa
	public Sprite play; // - Boton de play
	
	// Localizaciones
	private Vector3 cornerPosition;
	/// <summary>
	/// Screen centre at near-clip depth in world space, computed in Start and used as the paused
	/// position.
	/// </summary>
	private Vector3 centerPosition;
	
	private RunningEffect run;
	
	/// <summary>
	/// detectState waits for this so it never moves the button to the zero vectors the positions
	/// hold before Start.
	/// </summary>
	private bool startFinished = false;
	
	// Use this for initialization
	public virtual void  Start () 
	{
		startFinished = false;
		run = (RunningEffect) (Camera.main.GetComponent(typeof(RunningEffect)));
				
		centerPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, Camera.main.nearClipPlane));
		cornerPosition = transform.localPosition;
		
		startFinished = true;
	}
	
	// Update is called once per frame
	public virtual void  Update () 
	{

	}
	
	// Pausar el juego
	public virtual IEnumerator pauseGame()
	{
		// Clicks arriving while the flag is false are ignored; it is cleared here and restored
		// after the wait, so a double tap cannot pause and unpause at once.
		if(fastClickAvoider)
		{
			fastClickAvoider = false;
			
			if(RunningEffect.isGameRunning())
			{
				run.pauseGame();
				(((SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = play;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).radius = (float) 1.5;
				// center returns a struct copy, so the edited copy must be assigned back.
				Vector2 colliderCenter = (((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center;
				colliderCenter.x = (float) -0.27;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center = colliderCenter;
				// Paused layout sets world position and unpaused sets localPosition, matching how
				// each target was captured in Start.
				gameObject.transform.position = centerPosition;
			}
			else
			{
				run.unpauseGame();
				(((SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = pause;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).radius = (float) 0.5;
				Vector2 colliderCenter = (((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center;
				colliderCenter.x = (float) 0;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center = colliderCenter;
				gameObject.transform.localPosition = cornerPosition;
			}
			yield return new WaitForSeconds((float)0.4);
			fastClickAvoider = true;
		}
	}
	
	public virtual void detectState()
	{
		if(startFinished)
		{
			if(RunningEffect.isGameRunning())
			{
				(((SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = pause;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).radius = (float) 0.5;
				Vector2 colliderCenter = (((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center;
				colliderCenter.x = (float) 0;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center = colliderCenter;
				gameObject.transform.localPosition = cornerPosition;
			}
			else
			{
				(((SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = play;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).radius = (float) 1.5;
				Vector2 colliderCenter = (((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center;
				colliderCenter.x = (float) -0.27;
				(((CircleCollider2D) gameObject.GetComponent(typeof(CircleCollider2D)))).center = colliderCenter;
				gameObject.transform.position = centerPosition;
			}
		}
	}
	
	public virtual void OnMouseDown()
	{
		Debug.Log ("PAUSA");
	}
	public virtual void Main()
	{
	}
}
