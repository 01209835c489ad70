using UnityEngine;

public class ScrollScript : MonoBehaviour {

	public float speed = 0f;
	
	// Update is called once per frame
	void Update () {
		// The offset is Time.time times speed. At speed 0.5 the texture advances half its width
		// each second. Speed 0 keeps it still.
		renderer.material.mainTextureOffset = new Vector2 (Time.time * speed, 0);
	}
}
