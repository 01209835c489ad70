/*
 * Turns off its collider once a flash is taken and reports it to items.
 */
using UnityEngine;

public class FlashController : MonoBehaviour {
	public ItemsController items;
    public BoxCollider2D collider;
    
	public void FlashTaken(){
        collider.enabled = false;
		items.FlashTaken();
	}
}
