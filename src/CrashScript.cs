/*
 * Empty component: its Start and Update hooks do nothing, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;
[Serializable]
public class CrashScript : MonoBehaviour
{
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
}
