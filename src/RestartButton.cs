using UnityEngine;
using System.Collections;

[System.Serializable]
public class RestartButton : MonoBehaviour 
{
	// Des/activar notTouchy al tener click en boton para evitar Clicks repetidos.
	public bool fastClickAvoider = true;
	
	public GameObject question;
	
	// Localizaciones
	private Vector3 center;
	
	private RunningEffect run;
	
	private bool startFinished = false;
	
	// Use this for initialization
	public virtual void  Start () 
	{
		startFinished = false;
		run = (RunningEffect) (Camera.main.GetComponent(typeof(RunningEffect)));
				
		// Stored center of the screen in world space.
		center = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, Camera.main.nearClipPlane));
		
		startFinished = true;
	}
	
	// Update is called once per frame
	public virtual void  Update () {}
	
	public virtual IEnumerator restartGame()
	{
		// Same guard as the pause button: repeated taps within 0.4 s are ignored.
		if(fastClickAvoider)
		{
			fastClickAvoider = false;
			// Reloads only while the game is not paused.
			if(RunningEffect.isGameRunning())
			{
				 Application.LoadLevel(Application.loadedLevel);
			}
			yield return new WaitForSeconds((float)0.4);
			fastClickAvoider = true;
		}
	}
	public virtual void Main()
	{
	}
}
