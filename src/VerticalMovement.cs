/*
 * Scrolls the renderer's texture vertically at speed per second of game time, but only after
 * StartGame sets start.
 */
using UnityEngine;

public class VerticalMovement : MonoBehaviour {

    
	public float speed = 0f;
    public bool start = false;
	
	// Update is called once per frame
	void Update () {
        if(start)
            renderer.material.mainTextureOffset = new Vector2(0, Time.time * speed);
	}

    public void StartGame()
    {
        start = true;
    }
}
