/*
 * Tracks a set of obstacle spawners, each wrapped in an ObstacleInfo that holds its column, a
 * counter and a starting y. InitializeMovement must run first: it resets each obstacle to initialY
 * and stores the counter and column that the obstacle reports. DecreaseObstacleCounter then uses
 * that counter and the obstacle's distance to spawn a new obstacle relative to a given object in
 * the same column. Update also samples the frame rate and shows it as a percentage of 63 fps.
 */
using System;
using UnityEngine;
[Serializable]
public class ObstacleInfo
{
	private int column;
	private int counter;
	public MoveObstacle obstacle;
	public float initialY;
	public virtual int GetCounter()
	{
		return counter;
	}
	public virtual void SetCounter( int counter )
	{
		this.counter = counter;
	}
	public virtual int GetColumn()
	{
		return column;
	}
	public virtual void SetColumn( int column )
	{
		this.column = column;
	}
}
[Serializable]
public class ObstacleController : MonoBehaviour
{
	public TextMesh guiDebug;
	public float updateInterval;
	public ObstacleInfo[] obstacles;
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
	private bool mutex;
	/// <summary>
	/// The starting fps of 15 is what the display shows until the first full sampling interval
	/// completes.
	/// </summary>
	public ObstacleController()
	{
		updateInterval = 1f;
		idealFPS = 63;
		fps = 15f;
	}
	public virtual void Start()
	{
		timeleft = updateInterval;
		lastSample = Time.realtimeSinceStartup;
	}
	// Update is called once per frame
	public virtual void Update()
	{
		CalculateFPS();
		// For example, fps 31.5 against the ideal 63 shows "Performance: 50%".
		guiDebug.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Performance: ", Mathf.Round((fps / idealFPS * 100))), "%");
	}
	public virtual void InitializeMovement()
	{
		{
			ObstacleInfo[] infos = obstacles;
			for( int index = 0; index < infos.Length; ++index )
			{
				ObstacleInfo obstacleInfo = infos[index];
				obstacleInfo.obstacle.SetYPosition(obstacleInfo.initialY);
				obstacleInfo.SetCounter(obstacleInfo.obstacle.InitializeMovement());
				obstacleInfo.SetColumn(obstacleInfo.obstacle.column);
			}
		}
	}
	public virtual void DecreaseObstacleCounter( int column, String position, GameObject go )
	{
		{
			ObstacleInfo[] infos = obstacles;
			for( int index = 0; index < infos.Length; ++index )
			{
				ObstacleInfo obstacleInfo = infos[index];
				if( obstacleInfo.GetColumn() == column )
				{
					// The counter is lowered only for this calculation and restored below. E.g.
					// counter 4, distance 2, go at y 10: "top" gives 10 - 3*2 = 4 and "bottom"
					// gives 16. Any other string leaves 0. Every entry in the matching column
					// spawns.
					obstacleInfo.SetCounter(obstacleInfo.GetCounter() - 1);
					float initialY = 0;
					switch( position )
					{
					case "top":{
						initialY = (-(obstacleInfo.GetCounter() * obstacleInfo.obstacle.distance)) + go.transform.position.y;
						break;
					}
					case "bottom":{
						initialY = (obstacleInfo.GetCounter() * obstacleInfo.obstacle.distance) + go.transform.position.y;
						break;
					}
					}
					if( column == 3 )
					{
						Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Position to be instantiated: ", initialY));
					}
					obstacleInfo.SetCounter(obstacleInfo.GetCounter() + 1);
					obstacleInfo.obstacle.InstantiateObstacle(initialY);
				}
			}
		}
	}
	/// <summary>
	/// Each frame adds its instantaneous rate 1/deltaTime. After updateInterval seconds of real
	/// time, fps becomes the mean of those rates, and averageFps keeps a running mean of every
	/// interval.
	/// </summary>
	public virtual void CalculateFPS()
	{
		//--------------FPS calculation
		++frames;
		float newtime = Time.realtimeSinceStartup;
		double deltaTime = newtime - lastSample;
		lastSample = newtime;
		timeleft = (float)(timeleft - deltaTime);
		accum = (float)(accum + (1f / deltaTime));
		// E.g. with updateInterval 1 and frames of 0.5 s, the second frame brings timeleft to 0
		// with accum 4, so fps = 4 / 2 = 2.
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
}
