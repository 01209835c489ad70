/*
 * Places the object at a screen point built from the edge flags and offsets, then converts it to
 * world space through the main camera. With looped set it re-runs every Update; otherwise it runs
 * once in Start.
 */
using System;
using UnityEngine;
[Serializable]
public class LocateElement : MonoBehaviour
{
	public GameObject sprite;
	public bool left;
	public bool right;
	public bool top;
	public bool bottom;
	public float xOffset;
	public float yOffset;
	public bool looped;
	public virtual void Start()
	{
		if( !looped )
		{
			locateElement();
		}
	}
	public virtual void Update()
	{
		if( looped )
		{
			locateElement();
		}
	}
	public virtual void locateElement()
	{
		float x;
		float y;
		float z;
		float spriteWidth = GameElements.getSpriteWidth(sprite);
		float spriteHeight = GameElements.getSpriteHeight(sprite);
		// Setting both horizontal flags or neither centres x, and the offset is ignored. A single
		// flag insets by the sprite width, so left with a 100-wide sprite and xOffset 0 gives x =
		// 100. y follows the same pattern with top and bottom.
		if( left && right )
		{
			x = Screen.width / 2;
		}
		else if( left && !right )
		{
			x = 0 + spriteWidth + xOffset;
		}
		else if( !left && right )
		{
			x = (Screen.width - spriteWidth) + xOffset;
		}
		else
		{
			x = Screen.width / 2;
		}
		if( top && bottom )
		{
			y = Screen.height / 2;
		}
		else if( top && !bottom )
		{
			y = (Screen.height - spriteHeight) + yOffset;
		}
		else if( !top && bottom )
		{
			y = 0 + spriteHeight + yOffset;
		}
		else
		{
			y = Screen.height / 2;
		}
		// Depth 2 is the distance from the camera that ScreenToWorldPoint uses for the placement.
		z = 2;
		Vector3 screenPosition = new Vector3(x, y, z);
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
		gameObject.transform.position = worldPosition;
	}
}
