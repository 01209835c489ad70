/*
 * Once at start, places the object one sprite width in from the left and one sprite height below
 * the top, at depth 5, via the main camera.
 */
using System;
using UnityEngine;
[Serializable]
public class Score : MonoBehaviour
{
	public virtual void Start()
	{
		locateScore();
	}
	public virtual void Update()
	{
	}
	public virtual void locateScore()
	{
		Vector3 screenPosition = new Vector3(GameElements.getSpriteWidth(gameObject), Screen.height - GameElements.getSpriteHeight(gameObject), 5);
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
		gameObject.transform.position = worldPosition;
	}
}
