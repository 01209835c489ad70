/*
 * Hides a pickup and turns off its collider once it is taken.
 */
using UnityEngine;

public class ZoomOut : MonoBehaviour {

    public SpriteRenderer srend;
    public CircleCollider2D coll;

	public void TakeItem () {
        coll.enabled = false;
        srend.enabled = false;
	}
}
