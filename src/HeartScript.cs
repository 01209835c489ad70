/*
 * Each frame, shows this heart as present or missing by comparing its id with the number of lost
 * hearts. Ids below maxHearts - activeHearts are missing; for example, with 5 max and 3 active,
 * ids 0 and 1 show "missing_heart".
 */
using UnityEngine;

public class HeartScript : MonoBehaviour 
{
	public int id;
	public bool isInstance;
	public LifeScript lifeController;
	[HideInInspector]
	public bool state;

	private UISprite sprite;

	void Awake()
	{
		state = true;
		sprite = this.gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		int disabled = lifeController.maxHearts - lifeController.activeHearts;

		if(id < disabled)
		{
			Disable();
		}
		else
		{
			Enable();
		}
	}

	public void Enable()
	{
		state = true;
		sprite.spriteName = "heart";
	}

	public void Disable()
	{
		state = false;
		sprite.spriteName = "missing_heart";
	}
}
