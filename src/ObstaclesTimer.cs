/*
 * Spawns waves of obstacles across the road columns and shortens the pause between waves as the
 * rider speeds up. While control is on, triggerObstacles calls sendNextWave every timeInterval
 * seconds. Each wave picks a random situation id and a situation type from the current interval,
 * asks Situations for one y per column, and clones a random prefab at that column's x. Update
 * samples fps and, once Start has ended and control is set, lets refreshTimeInterval slide
 * timeInterval from maxTimeInterval toward minTimeInterval as speed grows. Start must run before
 * any wave, since it builds the column x positions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class ObstaclesTimer : MonoBehaviour
{
	/// <summary>
	/// Type codes passed to getYPositions. The first wave uses SITUATION_INI; later waves map from
	/// timeInterval in one-second bands.
	/// </summary>
	private static readonly int SITUATION_INI = -7;
	private static readonly int SITUATION_6 = -6;
	private static readonly int SITUATION_5 = -5;
	private static readonly int SITUATION_4 = -4;
	private static readonly int SITUATION_3 = -3;
	private static readonly int SITUATION_2 = -2;
	private static readonly int SITUATION_1 = -1;
	private UnityScript.Lang.Array obstXPos;
	private GameObject gameCamera;
	private int firstTimeRun;
	public RunningEffect run;
	public Motorcycle moto;
	public GameObject panda;
	public TextMesh guiDebug;
	public float[] speedPerColumn;
	public GameObject[] obstaclesInverse;
	public GameObject[] obstaclesStraight;
	public float minTimeInterval;
	public float maxTimeInterval;
	public float timeInterval;
	private float actualTimeInterval;
	public float initialTimeMul;
	public float finalTimeMul;
	private float timeMultiplier;
	public float initialYDiff;
	public float finalYDiff;
	public float yDifference;
	public bool yPositionIncreaser;
	private bool startEnded;
	public bool control;
	private float yDiffSpeed0;
	private float yDiffSpeed1;
	private float tMultSpeed0;
	private float tMultSpeed1;
	private float tInterval0;
	private float tInterval1;
	public float updateInterval;
	private int idealFPS;
	private float accum;
	private int frames;
	private float timeleft;
	private float fps;
	private double lastSample;
	private int gotIntervals;
	private int numberOfFpsReadings;
	private float sumOfFpsReadings;
	private float averageFps;
	/// <summary>
	/// Defaults: a wave interval from 1.5 to 7 seconds, with the maximum raised in Start; y spacing
	/// from 0.8 to 1.5; a time multiplier from 10 to 50; and an fps of 15 until the first sample.
	/// </summary>
	public ObstaclesTimer()
	{
		minTimeInterval = 1.5f;
		maxTimeInterval = 7;
		initialTimeMul = 10;
		finalTimeMul = 50;
		initialYDiff = 0.8f;
		finalYDiff = 1.5f;
		updateInterval = 1f;
		idealFPS = 63;
		fps = 15f;
	}
	public virtual void Start()
	{
		timeleft = updateInterval;
		lastSample = Time.realtimeSinceStartup;
		yDifference = initialYDiff;
		firstTimeRun = 0;
		// The starting interval becomes 7 plus the initial speed. The speed snapshots below are
		// the baselines that the refresh methods measure speed gains from.
		maxTimeInterval += Motorcycle.getInitialSpeed();
		setUpXPositions();
		timeInterval = maxTimeInterval;
		yDiffSpeed0 = Motorcycle.getInitialSpeed();
		tMultSpeed0 = Motorcycle.getInitialSpeed();
		tInterval0 = Motorcycle.getInitialSpeed();
		startEnded = true;
	}
	public virtual void StartGame()
	{
		control = true;
	}
	public virtual void TogglePause()
	{
		control = !control;
	}
	// Update is called once per frame
	public virtual void Update()
	{
		CalculateFPS();
		// startEnded is set at the end of Start, and control by StartGame, MoveObstacles or
		// TogglePause, so the interval only shrinks while both are true.
		if( (startEnded && control) )
		{
			refreshTimeInterval();
		}
	}
	public virtual void CalculateFPS()
	{
		//--------------FPS calculation
		++frames;
		float newtime = Time.realtimeSinceStartup;
		double deltaTime = newtime - lastSample;
		lastSample = newtime;
		timeleft = (float)(timeleft - deltaTime);
		accum = (float)(accum + (1f / deltaTime));
		if( timeleft <= 0 )
		{
			fps = accum / frames;
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
			gotIntervals++;
			numberOfFpsReadings++;
			sumOfFpsReadings += fps;
			averageFps = sumOfFpsReadings / numberOfFpsReadings;
		}
	}
	public virtual void MoveObstacles()
	{
		control = true;
	}
	/// <summary>
	/// If the game is already over when this coroutine starts, it ends at once. Otherwise it loops
	/// forever: while control is on it sends a wave and waits timeInterval seconds, and while off
	/// it polls every 0.01 s.
	/// </summary>
	public virtual IEnumerator triggerObstacles()
	{
		if( !run.isGameOver() )
		{
			while( true )
			{
				if( control )
				{
					sendNextWave();
					Debug.Log("Send next wave");
					yield return new WaitForSeconds(timeInterval);
				}
				else
				{
					yield return new WaitForSeconds(0.01f);
				}
			}
		}
	}
	public virtual void sendNextWave()
	{
		if( !run.isGameOver() )
		{
			// The random draw is rounded to a whole number and then cast to int to serve as the
			// situation id.
			float idSituation = Mathf.Round(UnityEngine.Random.Range(0, Situations.getMaxNumSituations()));
			Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Situation chosen:  ----------------->   ", idSituation));
			int typeSituation = getTypeSituation(timeInterval);
			UnityScript.Lang.Array yPositions = getYPositions((int)(idSituation), typeSituation);
			{
				for( int i = 0; i < run.getColumns(); ++i )
				{
					GameObject obstacle = getObstacleGameObject(i);
					// Columns marked INVALID get no obstacle, RANDOM columns get one only by
					// chance, and every other column uses its listed y.
					if( !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(yPositions[i], Situations.INVALID) )
					{
						if( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(yPositions[i], Situations.RANDOM) )
						{
							// Random.Range(0, 10) with integers yields 0 to 9, so this branch runs
							// only on 8 or 9, a 20% chance. The y is then an integer from 10 to
							// 24.
							if( !(UnityEngine.Random.Range(0, 10) <= 7.5f) )
							{
								yPositions[i] = UnityEngine.Random.Range(10, 25);
								GameObject newObstacle = cloneObstacle(obstacle, i, yPositions);
							}
						}
						else
						{
							GameObject newObstacle = cloneObstacle(obstacle, i, yPositions);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Maps the interval to a type in one-second bands, and for bands below 5 s also sets a default
	/// speed multiplier. E.g. 3.4 s gives SITUATION_4 and 5.3, while 5 s or more gives SITUATION_6
	/// with no multiplier change. The very first call returns SITUATION_INI whatever the interval,
	/// and a negative interval returns 0.
	/// </summary>
	public virtual int getTypeSituation( float timeInterval )
	{
		int result;
		result = default(int);
		if( firstTimeRun == 0 )
		{
			firstTimeRun++;
			result = SITUATION_INI;
		}
		else if( !((timeInterval < 5)) )
		{
			result = SITUATION_6;
		}
		else if( (!((timeInterval < 4)) && !((timeInterval >= 5))) )
		{
			result = SITUATION_5;
			run.setDefaultSpeedMultiplier(5.4f);
		}
		else if( (!((timeInterval < 3)) && !((timeInterval >= 4))) )
		{
			result = SITUATION_4;
			run.setDefaultSpeedMultiplier(5.3f);
		}
		else if( (!((timeInterval < 2)) && !((timeInterval >= 3))) )
		{
			result = SITUATION_3;
			run.setDefaultSpeedMultiplier(5.2f);
		}
		else if( (!((timeInterval < 1)) && !((timeInterval >= 2))) )
		{
			result = SITUATION_2;
			run.setDefaultSpeedMultiplier(5.1f);
		}
		else if( (!((timeInterval < 0)) && !((timeInterval >= 1))) )
		{
			result = SITUATION_1;
			run.setDefaultSpeedMultiplier(5f);
		}
		return result;
	}
	/// <summary>
	/// Returns the first column whose stored x exactly equals the obstacle's x, or 0 if none
	/// matches.
	/// </summary>
	public virtual int getColumnNumber( GameObject obstacle )
	{
		int result;
		result = default(int);
		{
			for( int column = 0; column < run.getColumns(); ++column )
			{
				if( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obstacle.transform.position.x, obstXPos[column]) )
				{
					result = column;
					break;
				}
			}
		}
		return result;
	}
	public virtual GameObject cloneObstacle( GameObject prefab, int column, UnityScript.Lang.Array situation )
	{
		GameObject newObst = null;
		// The situation value is a base y. With yPositionIncreaser set it is scaled by the current
		// speed plus yDifference, so base 10, speed 0.3 and yDifference 0.8 give y 11.
		float yPos = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(situation[column]);
		refreshYDifference();
		if( yPositionIncreaser )
		{
			yPos *= run.getSpeed() + yDifference;
		}
		// The clone gets a fixed z of -0.3. The prefab's rotation is copied onto it before its
		// MoveObstacle movement is enabled.
		newObst = (GameObject)GameObject.Instantiate(prefab, new Vector3(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(obstXPos[column]), yPos, -0.3f), Quaternion.identity);
		newObst.transform.rotation = prefab.transform.rotation;
		((MoveObstacle)newObst.GetComponent(typeof(MoveObstacle))).enableMovement();
		return newObst;
	}
	/// <summary>
	/// Raises yDifference linearly with speed. The slope maps the speed range (max - 0.02 -
	/// initial) onto finalYDiff - initialYDiff, and each call adds that slope times the speed
	/// gained since the last call. A step of half the span or more is skipped, but the baseline
	/// speed still moves on.
	/// </summary>
	public virtual void refreshYDifference()
	{
		float deltaX = Motorcycle.getMaxSpeed() - 0.02f - Motorcycle.getInitialSpeed();
		//geometrically
		float deltaY = finalYDiff - initialYDiff;
		yDiffSpeed1 = run.getSpeed();
		float angle = (yDiffSpeed1 - yDiffSpeed0) * deltaY / deltaX;
		yDiffSpeed0 = yDiffSpeed1;
		if( System.Math.Abs(angle) < (deltaY / 2) )
		{
			yDifference += angle;
		}
	}
	/// <summary>
	/// Uses the same linear mapping for the wave interval. Its span (min - max) is negative, so
	/// rising speed shortens the interval, which is then clamped at minTimeInterval. E.g. a span of
	/// -10 over a speed range of 0.5 means a 0.05 gain cuts 1 s.
	/// </summary>
	public virtual void refreshTimeInterval()
	{
		float deltaX = Motorcycle.getMaxSpeed() - 0.01f - Motorcycle.getInitialSpeed();
		//geometrically
		float deltaY = minTimeInterval - maxTimeInterval;
		tInterval1 = run.getSpeed();
		float angle = (tInterval1 - tInterval0) * deltaY / deltaX;
		tInterval0 = tInterval1;
		timeInterval += angle;
		if( timeInterval < minTimeInterval )
		{
			timeInterval = minTimeInterval;
		}
		//--------------FPS check
		actualTimeInterval = idealFPS * timeInterval / averageFps;
		if( actualTimeInterval < timeInterval )
		{
			actualTimeInterval = timeInterval;
		}
		guiDebug.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Performance: ", Mathf.Round((fps / idealFPS * 100))), "%");
	}
	/// <summary>
	/// Moves timeMultiplier in proportion to speed gained, over the full speed range, with no
	/// clamp.
	/// </summary>
	public virtual void refreshTimeMultiplier()
	{
		float deltaX = Motorcycle.getMaxSpeed() - Motorcycle.getInitialSpeed();
		//geometrically
		float deltaY = finalTimeMul - initialTimeMul;
		tMultSpeed1 = run.getSpeed();
		float angle = (tMultSpeed1 - tMultSpeed0) * deltaY / deltaX;
		tMultSpeed0 = tMultSpeed1;
		timeMultiplier += angle;
	}
	/// <summary>
	/// Column 0 draws from the inverse prefabs and every other column from the straight ones. The
	/// chosen prefab's MoveObstacle speed is set from speedPerColumn, which needs one entry per
	/// column.
	/// </summary>
	public virtual GameObject getObstacleGameObject( int i )
	{
		GameObject obstacle = obstaclesStraight[0];
		switch( i )
		{
		case 0:{
			obstacle = obstaclesInverse[UnityEngine.Random.Range(0, obstaclesInverse.Length)];
			break;
		}
		default:{
			obstacle = obstaclesStraight[UnityEngine.Random.Range(0, obstaclesStraight.Length)];
			break;
		}
		}
		((MoveObstacle)obstacle.GetComponent(typeof(MoveObstacle))).SetObstSpeed(speedPerColumn[i]);
		return obstacle;
	}
	/// <summary>
	/// Spreads the columns evenly across the screen, starting at minus the half width. E.g. width
	/// 10, half width 5 and 3 columns give -5, 0 and 5.
	/// </summary>
	public virtual void setUpXPositions()
	{
		obstXPos = new UnityScript.Lang.Array();
		float deltaX = RunningEffect.getScreenWidthUnits() / (run.getColumns() - 1);
		obstXPos.Push(-RunningEffect.getScreenHalfWidthUnits());
		{
			for( int i = 1; i < run.getColumns(); ++i )
			{
				float previous = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(obstXPos[i - 1]);
				obstXPos[i] = previous + deltaX;
			}
		}
	}
	public virtual GameObject GetObstacleInverse()
	{
		return obstaclesInverse[0];
	}
	public virtual GameObject GetObstacleStraight()
	{
		return obstaclesStraight[0];
	}
	/// <summary>
	/// Dispatches on the code from getTypeSituation to the matching Situations table. An unknown
	/// code returns an empty array.
	/// </summary>
	public virtual UnityScript.Lang.Array getYPositions( int idSituation, int typeSituation )
	{
		UnityScript.Lang.Array positions = new UnityScript.Lang.Array();
		switch( typeSituation )
		{
		case -7:{
			positions = Situations.getSituationIni(idSituation, positions);
			break;
		}
		case -6:{
			positions = Situations.getSituation6(idSituation, positions);
			break;
		}
		case -5:{
			positions = Situations.getSituation5(idSituation, positions);
			break;
		}
		case -4:{
			positions = Situations.getSituation4(idSituation, positions);
			break;
		}
		case -3:{
			positions = Situations.getSituation3(idSituation, positions);
			break;
		}
		case -2:{
			positions = Situations.getSituation2(idSituation, positions);
			break;
		}
		case -1:{
			positions = Situations.getSituation1(idSituation, positions);
			break;
		}
		}
		return positions;
	}
	public virtual float getTimeInterval()
	{
		return timeInterval;
	}
}
