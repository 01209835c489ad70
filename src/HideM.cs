/*
 * Hides its own object when HideMLabel is called.
 */
using UnityEngine;

public class HideM : MonoBehaviour 
{

	public void HideMLabel()
	{
		this.gameObject.SetActive(false);
	}
}
