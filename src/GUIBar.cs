/*
 * EnableGUI activates this component's own game object. DoNothing can be invoked and has no
 * effect.
 */
using System;
using UnityEngine;
[Serializable]
public class GUIBar : MonoBehaviour
{
	public virtual void EnableGUI()
	{
		gameObject.SetActive(true);
	}
	public virtual void DoNothing()
	{
	}
}
