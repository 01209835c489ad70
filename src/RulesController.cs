/*
 * Start gathers the active ObstacleRuleJS components on this object and its children. GetRules
 * returns them, or null before Start has run.
 */
using System;
using UnityEngine;
[Serializable]
public class RulesController : MonoBehaviour
{
	private Component[] rules;
	public virtual void Start()
	{
		rules = GetComponentsInChildren(typeof(ObstacleRuleJS));
	}
	public virtual Component[] GetRules()
	{
		return rules;
	}
}
