using UnityEngine;

/// <summary>
/// Shows the score label object.
/// </summary>
public class ScoreLabel : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void EnableScoreLabel()
	{
		this.gameObject.SetActive(true);
	}
}
