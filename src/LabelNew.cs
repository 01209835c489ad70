/*
 * Enable and Disable show or hide its own object.
 */
using UnityEngine;

public class LabelNew : MonoBehaviour 
{
	public void Enable()
	{
		this.gameObject.SetActive(true);
	}
	
	public void Disable()
	{
		this.gameObject.SetActive(false);
	}
}
