/*
 * Each frame after Start, shows the current speed on this object's TextMesh, always with one
 * decimal.
 */
using System;
using UnityEngine;
[Serializable]
public class SpeedometerDigital : MonoBehaviour
{
	public RunningEffect run;
	public GameObject panda;
	public float initialSpeed;
	public float maxSpeed;
	private bool startEnded;
	private TextMesh label;
	public virtual void Start()
	{
		initialSpeed = Motorcycle.getInitialSpeed();
		maxSpeed = Motorcycle.getMaxSpeed();
		label = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		startEnded = true;
	}
	public virtual void Update()
	{
		if( startEnded )
		{
			// Speed is scaled by 23000 and rounded, then divided by 10 to keep one decimal. E.g.
			// 0.005 gives 115 and then 11.5, while a whole result such as 12 gets ".0" appended.
			float speed = Mathf.Round(run.getSpeed() * 10000 * 2.3f);
			speed = speed / 10;
			String speedText = Boo.Lang.Runtime.RuntimeServices.op_Addition(speed, string.Empty);
			if( speedText.Contains(".") )
			{
				label.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(speed, string.Empty);
			}
			else
			{
				label.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(speed, ".0");
			}
		}
	}
}
