/*
 * Steps through the obstacle rules held by rulesController. After InitializeMovement starts the
 * coroutines, a timer adds delta every delta seconds and moves to the next rule once it passes the
 * current rule's t1, staying on the last rule. debug shows the rule index. The wave coroutine
 * waits a random delay in the rule's range and then ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class ObstacleControllerTimer : MonoBehaviour
{
	public MoveObstacle[] obstacles;
	public TextMesh debug;
	public float timer;
	public float delta;
	public RulesController rulesController;
	private Component[] rules;
	private int cont;
	private ObstacleRuleJS actualRule;
	public virtual void Start()
	{
		timer = 0;
		cont = 0;
		// rulesController fills its list in its own Start, so that Start must already have run.
		rules = rulesController.GetRules();
		GetRule();
	}
	public virtual void Update()
	{
	}
	public virtual void InitializeMovement()
	{
		StartCoroutine("InitializeTimer");
		StartCoroutine("InitializeWaveLaunch");
	}
	public virtual IEnumerator InitializeTimer()
	{
		while( true )
		{
			yield return new WaitForSeconds(delta);
			timer += delta;
			// Once the timer passes the current rule's t1, the next child rule is taken; the last
			// rule stays.
			if( !((timer <= actualRule.t1)) && cont < rules.Length - 1 )
			{
				cont++;
				GetRule();
			}
		}
	}
	public virtual IEnumerator InitializeWaveLaunch()
	{
		float delayBetweenWaves = UnityEngine.Random.Range(actualRule.randInterval0, actualRule.randInterval1);
		yield return new WaitForSeconds(delayBetweenWaves);
	}
	public virtual void GetRule()
	{
		actualRule = (ObstacleRuleJS)rules[cont];
		debug.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Rule #", cont);
	}
}
