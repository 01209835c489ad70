/*
 * Rotates the needle around z in proportion to speed, reaching maxRotationDeg (-130 by default) at
 * the full max speed. Start records the angle for the starting speed without rotating. Each later
 * frame rotates only by the change since the previous frame.
 */
using System;
using UnityEngine;
[Serializable]
public class SpeedometerNeedle : MonoBehaviour
{
	public RunningEffect run;
	public GameObject panda;
	public float initialSpeed;
	public float maxSpeed;
	public float rotationDegree;
	public float maxBouncingRate;
	public float maxRotationDeg;
	private float bouncingRate;
	private bool startEnded;
	public SpeedometerNeedle()
	{
		maxBouncingRate = 2.5f;
		maxRotationDeg = -130;
	}
	public virtual void Start()
	{
		initialSpeed = Motorcycle.getInitialSpeed();
		maxSpeed = Motorcycle.getFullMaxSpeed();
		rotationDegree = run.getSpeed() * maxRotationDeg / maxSpeed;
		bouncingRate = maxBouncingRate;
		startEnded = true;
	}
	public virtual void Update()
	{
		if( startEnded )
		{
			rotateNeedle();
		}
	}
	public virtual void rotateNeedle()
	{
		// E.g. with a full max of 1, a speed rising from 0.5 to 0.6 moves the angle from -65 to
		// -78, so the needle turns -13 degrees.
		float newRotation = run.getSpeed() * maxRotationDeg / maxSpeed;
		float deltaRotation = newRotation - rotationDegree;
		rotationDegree = newRotation;
		bouncingRate = -bouncingRate;
		if( deltaRotation == 0 )
		{
			return;
		}
		transform.Rotate(0, 0, deltaRotation);
	}
}
