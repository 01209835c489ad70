/*
 * Rule data set in the inspector: times t0 and t1, a random range for the wave delay, and a row
 * limit. ObstacleRules sets all five fields at once.
 */
using System;
using UnityEngine;
[Serializable]
public class ObstacleRuleJS : MonoBehaviour
{
	public float t0;
	public float t1;
	public float randInterval0;
	public float randInterval1;
	public int maxSimultaneousRows;
	public virtual void ObstacleRules( float t0, float t1, float rI0, float rI1, int simRows )
	{
		this.t0 = t0;
		this.t1 = t1;
		this.randInterval0 = rI0;
		this.randInterval1 = rI1;
		this.maxSimultaneousRows = simRows;
	}
}
