using UnityEngine;

/// <summary>
/// Menu button that only needs to be switched on.
/// </summary>
public class ChallengesButton : MonoBehaviour 
{
	

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void EnableChallengesButton()
	{
		this.gameObject.SetActive(true);
	}
}
