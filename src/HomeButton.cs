using UnityEngine;

/// <summary>
/// Shows or hides the home button object.
/// </summary>
public class HomeButton : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void EnableHomeButton()
	{
		this.gameObject.SetActive(true);
	}

	public void DisableHomeButton()
	{
		this.gameObject.SetActive(false);
	}
}
