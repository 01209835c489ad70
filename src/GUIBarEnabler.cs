/*
 * Activates its object, then runs the onEnable delegate list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIBarEnabler : MonoBehaviour 
{
	public List<EventDelegate> onEnable;

	public void EnableBar()
	{
		this.gameObject.SetActive (true);

		EventDelegate.Execute(onEnable);
	}
}
