/*
 * Runs the scene's motion from the main camera object. Static fields hold shared state read
 * through static getters (running flag, countdown status, distance score, overtaken count), and
 * Start resets them because statics outlive a scene reload. After CountdownEnded sets the starting
 * speed, each unpaused Update accelerates, adds speed to distance and, with oldGround, scrolls and
 * recycles two ground copies. EndGame decays speed to zero before the end flag halts updates;
 * RestartLevel reloads the scene, gated by the gas controller when gasRestriction is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RunningEffect : MonoBehaviour 
{
	[System.NonSerialized]
	private static float distance;
	
	[System.NonSerialized]
	private static bool countdownEnded;
	
	[System.NonSerialized]
	private static int overtakenCounter;
		
	/// <summary>
	/// Ground scroll factor: each frame the ground drops speed times this, so 5.5 at speed 0.1
	/// moves 0.55 units.
	/// </summary>
	private float defaultSpeedMultiplier = 5.5f;
	private float mistakeRange = 0.2f;
	/// <summary>
	/// Spawn height of the ground copy and, negated, the recycle threshold; set to 70 in Start.
	/// </summary>
	private float clonePosition;
	
	/// <summary>
	/// Set only once EndGame has brought speed to zero; after that Update moves nothing.
	/// </summary>
	private bool eog = false;	
	/// <summary>
	/// Set when Update runs paused or over before the countdown ends; read through
	/// GetRestartOnUnpause.
	/// </summary>
	private bool restartOnUnpause = false;

	/// <summary>
	/// Handed to obstacles through getObstacleSpeedMultiplier; Start and CountdownEnded set it back
	/// to 4.5.
	/// </summary>
	private float multiplier = 4.5f;
	
	private GameObject groundClone;

	/// <summary>
	/// While true the plain Accelerate does nothing, leaving speed to Accelerate(bool).
	/// </summary>
	private bool turbo = false;
	
	public bool gasRestriction = true;
	
	public int columns = 6;
	public Motorcycle motorcycle;
	public GasController gas;
	public GameObject gasError;
	
	public bool oldGround = true;
	
	public GameObject panda;
	
	public float speed;
	public GameObject ground; // Prefab
	
	public float initialOrthoSize;
	public float orthoSize;
	
	public float initialXPosition;
	public float initialYPosition;
	
	public float finalXPosition = (float) -0.2558072;
	public float finalYPosition = (float) 0.8;
	
	public int testSituation;
	private int initialTestSpeed;
	
	[System.NonSerialized]
	private static float halfXvalue = (float) 2.3;
	[System.NonSerialized]
	private static float maxXvalue = halfXvalue*2;
	
	[System.NonSerialized]
	private static float maxYRandomValue = 30;
	
	[System.NonSerialized]
	private static bool gameRunning = true;
	
	// Use this for initialization
	public virtual void  Start () 
	{
		// Statics keep their values across a scene reload, so each is reset here for the new run.
		gameRunning = true;
		turbo = false;
		
		Camera.main.orthographicSize = initialOrthoSize;
		
		transform.position = new Vector3(transform.position.x, initialYPosition, transform.position.z);
		transform.position = new Vector3(initialXPosition, transform.position.y, transform.position.z);
				
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		distance = 0;
		clonePosition = 70;
		multiplier = (float)4.5;
		
		if(oldGround)
		{
			groundClone = cloneGround();
			groundClone.transform.Find ("StartLine").SendMessage("DeleteObject");
			groundClone.transform.Rotate((float)270, (float)0, (float)0);
		}
		
		overtakenCounter = 0;
		countdownEnded = false;
		speed = 0;
		
		locateToolTip();
	}
	
	// Hacer sombra al texto
	public virtual TextMesh putShadow(TextMesh textMesh, Color col)
	{
		// The copy is offset 0.05 right, 0.04 down and 0.01 deeper in z, then recoloured; the
		// caller owns it.
		TextMesh shadow = ((TextMesh) (Instantiate (textMesh, textMesh.transform.position, Quaternion.identity)));
		
		shadow.transform.position = new Vector3((float) (shadow.transform.position.x + 0.05), shadow.transform.position.y, shadow.transform.position.z);
		shadow.transform.position = new Vector3(shadow.transform.position.x, (float) (shadow.transform.position.y - 0.04), shadow.transform.position.z);
		shadow.transform.position = new Vector3(shadow.transform.position.x, shadow.transform.position.y, (float) (shadow.transform.position.z + 0.01));
		
		shadow.color = col;	
		
		return shadow;
	}
	public virtual float getObstacleSpeedMultiplier()
	{
		return multiplier;
	}
	// Update is called once per frame
	public virtual void  Update () 
	{
		if(isGameRunning() && !isGameOver())
		{
			if(oldGround)
				moveBackground();
			if(countdownEnded && !isGameOver())
			{
				Accelerate();
				// Distance grows by the current speed once per frame, so it scales with frame
				// rate: 60 frames at speed 0.1 add 6.
				distance += speed;
			}
		}
		else
		{
			if(!countdownEnded)
				restartOnUnpause = true;
		}
	}
	
	// Velocidad aumenta segun la aceleracion de la moto.
	public virtual void Accelerate()
	{
		if(!turbo)
		{
			// Below the maximum one acceleration step is added, which may overshoot by up to a
			// step until the next call sets speed back to the cap.
			if(!(speed<Motorcycle.getMaxSpeed()))
				speed = Motorcycle.getMaxSpeed();
			else
				speed += Motorcycle.getAcceleration();
		}
	}
	
	// Velocidad aumenta segun la velocidad turbo de la moto.
	public virtual void Accelerate (bool turboOn)
	{
		turbo = turboOn;
		
		if(turboOn)
		{
			if(!(speed<Motorcycle.getFullMaxSpeed()))
				speed = Motorcycle.getFullMaxSpeed();
			else
				speed += Motorcycle.getTurbo();			
		}
		// Turbo off
		else
		{
			Accelerate();
		}
	}
	
	// Desacelera si termina el boton turbo
	public virtual void Desacelerate (bool turboWasOn)
	{
		turbo = false;
		// Removes one turbo step only if turbo was on; if speed is still above the normal maximum,
		// the next plain Accelerate clamps it.
		if(turboWasOn)
			speed -= Motorcycle.getTurbo();
	}
	
	// Llamado cuando se adelanta un auto
	public virtual void addOvertaken()
	{
		overtakenCounter ++;
	}
	
	public virtual void locateToolTip()
	{
	}
	
	// Empezar timer para alejar camara
	public virtual void StartZoomOut()
	{
		StartCoroutine(moveAwayCamera());
	}
	
	// Cambia el estado de termino de cuenta regresiva para iniciar movimiento
	public virtual void CountdownEnded()
	{				
		((Animator) panda.GetComponent(typeof(Animator))).SetBool("end_idle", true);
		countdownEnded = true;
		multiplier = (float)4.5;
		// Started by name so RestartLevel can stop it by name.
		StartCoroutine("InitialAcceleration");
	}
	
	// Acelerar la moto
	public virtual IEnumerator InitialAcceleration()
	{
		speed = Motorcycle.getInitialSpeed();
		yield return new WaitForSeconds((float)0);
	}
	
	// Alejar la vista para tener mas informacion
	public virtual IEnumerator moveAwayCamera()
	{		
		float delta = (float)0.04;
		
		// Size grows in 0.04 steps and hopNum spreads the position change over them: size 5 to 6
		// is 25 steps, so a y gap of 1 moves 0.04 per step. If orthoSize is not above the current
		// size the loop is skipped.
		float hopNum = (orthoSize - Camera.main.orthographicSize)/delta;
		
		float hopSizeY = (finalYPosition - transform.position.y)/hopNum;
		float hopSizeX = (finalXPosition - transform.position.x)/hopNum;
		
		while(Camera.main.orthographicSize < orthoSize)
		{
			Camera.main.orthographicSize += delta;
			
			transform.position = new Vector3(transform.position.x, transform.position.y + hopSizeY, transform.position.z);
			transform.position = new Vector3(transform.position.x + hopSizeX, transform.position.y, transform.position.z);
			
			yield return new WaitForSeconds((float)0.001);
		}
		
		// Snaps size and y to their targets since the last step can overshoot; x keeps its
		// accumulated steps.
		Camera.main.orthographicSize = orthoSize;
		
		transform.position = new Vector3(transform.position.x, finalYPosition, transform.position.z);
	}
	
	// Mueve backgrounds con la velocidad del nivel
	public virtual void moveBackground()
	{	
		// Both copies drop by speed times the scroll factor, then any copy at or below
		// -clonePosition is sent back up.
		runningEffect(ground, getDefaultSpeedMultiplier());
		runningEffect(groundClone, getDefaultSpeedMultiplier());
		validatePosition(ground, (int)clonePosition);
		validatePosition(groundClone, (int)clonePosition);
		
	}
	
	public virtual float runningEffect2(GameObject element, float additionalSpeed)
	{
		if(isGameRunning())
		{
			element.transform.position = new Vector3(element.transform.position.x, element.transform.position.y - (speed + additionalSpeed), element.transform.position.z);
		}
		return speed*2;
	}
	
	// Metodo que mueve el objeto element segun la velocidad y
	// un multiplicador para cambiar la velocidad de ser necesario
	public virtual float runningEffect(GameObject element, float speedMultiplier)
	{
		if(isGameRunning())
		{
			element.transform.position = new Vector3(element.transform.position.x, element.transform.position.y - speed*speedMultiplier, element.transform.position.z);
		}
		
		// Returns twice the speed whether or not the object moved.
		return speed*2;
	}
	public virtual float inverseRunningEffect(GameObject element, float speedMultiplier)
	{
		if(isGameRunning())
		{
			element.transform.position = new Vector3(element.transform.position.x, element.transform.position.y + speed*speedMultiplier, element.transform.position.z);
		}
		
		return speed*2;
	}
	// Metodo que cambia de posicion un objeto, se usa para el reciclaje
	public virtual bool validatePosition(GameObject element, int newLocation)
	{
		// Recycles at or below -newLocation: with 70, an object at y -70 moves to y 70, is
		// reactivated and true is returned.
		if(!(element.transform.position.y>-newLocation))
		{
			element.transform.position = new Vector3(element.transform.position.x, newLocation, element.transform.position.z);
			element.SetActive (true);
			return true;
		}
		return false;		
	}
	// Termina el juego
	public virtual void GameOver()
	{
		StartCoroutine("EndGame");
	}
	// Termina el juego desacelerando la velocidad
	public virtual IEnumerator EndGame()
	{
		while(speed>0)
		{
			// Removes a random 0.001 to 0.01 about each frame, so from speed 0.5 the stop takes on
			// the order of 90 frames.
			speed -= Random.Range((float)0.001,(float)0.01);
			yield return new WaitForSeconds((float)0.001);
		}
		// The last subtraction can leave speed slightly negative, so it is set to exactly zero
		// before the end flag.
		speed = 0; // Ultimo detalle
		eog = true;
	}
	public virtual bool isGameOver()
	{
		return eog;
	}
	// Completa la cadena shor con ceros hasta el length indicado
	public virtual string completeSizeLeft(int length, string word, string character)
	{
		// Prefixes '0' until the word reaches length: length 5 and "42" give "00042"; a word at or
		// past length comes back unchanged.
		int left = length - word.Length;
		for(int i=0; i<left; i++)
		{
			word = "0" + word;
		}
		return word;
	}
	
	public static bool isGameStarted()
	{
		return countdownEnded;
	}
	
	public static int getOvertakenCounter()
	{
		return overtakenCounter;
	}
	
	public virtual bool GetRestartOnUnpause()
	{
		return restartOnUnpause;
	}
	
	public virtual void setDefaultSpeedMultiplier(float speedMultiplier)
	{
		defaultSpeedMultiplier = speedMultiplier;
	}
	public virtual float getDefaultSpeedMultiplier()
	{
		return defaultSpeedMultiplier;
	}
	
	// Clonar el suelo
	public virtual GameObject cloneGround()
	{
		return (GameObject) (Instantiate (ground, new Vector3(0, clonePosition, 0), Quaternion.identity));
	}
	
	public static bool isGameRunning()
	{
		return gameRunning;
	}
	
	public static float getScore()
	{
		return distance;
	}
	
	public virtual float getSpeed()
	{
		return speed;
	}

	// Reinicia el nivel cargando el juego nuevamente
	public virtual void RestartLevel()
	{
		 // With gasRestriction on, the reload needs gas.NewGame() to return true; otherwise the
		 // gas error object is sent Initialize.
		 if(gasRestriction)		
		 {
			if(gas.NewGame())
			{
				StopCoroutine ("InitialAcceleration");
				Application.LoadLevel(Application.loadedLevel);
			}
			 else
				gasError.SendMessage("Initialize");
		}
		else
		{
			StopCoroutine ("InitialAcceleration");
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public virtual void GoToHome ()
	{
		Application.LoadLevel("Panda 1 - Main_menu");
	}
	public virtual void TogglePause ()
	{
		gameRunning = !gameRunning;
	}
	
	public virtual void pauseGame()
	{
		gameRunning = false;
	}
	public virtual void unpauseGame()
	{
		gameRunning = true;
	}
	
	public static float getMaxYRandomValue()
	{
		return maxYRandomValue;
	}
	
	public virtual float GetOrthoSize()
	{
		return orthoSize;
	}
	
	public virtual int getColumns()
	{
		return columns;
	}
	
	public virtual GameObject getSelectedPanda()
	{
		return panda;
	}
	
	/// <summary>
	/// Fixed width figures of 2.3 and 4.6 units, not measured from the actual screen.
	/// </summary>
	public static float getScreenHalfWidthUnits()
	{
		return halfXvalue;
	}
	
	public static float getScreenWidthUnits()
	{
		return maxXvalue;
	}
	public virtual void Main()
	{
	}
}
