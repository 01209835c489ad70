/*
 * Sends GameOver to the panda when it touches an Obstacle-tagged object. A trigger entry sends it
 * once, while a solid contact sends it every 0.2 s until the contact ends.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerCollision : MonoBehaviour
{
    private bool colliding;
    public GameObject panda;

    public virtual void Start() => colliding = false;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter2D(Collider2D c)
    {
        if ((RuntimeServices.EqualityOperator(c.gameObject.tag, "Obstacle")))
            panda.SendMessage("GameOver");
    }

    public virtual void OnCollisionEnter2D(Collision2D c)
    {
        if ((RuntimeServices.EqualityOperator(c.gameObject.tag, "Obstacle")))
        {
            colliding = true;
            // Each entry starts another loop, and all of them stop at the next exit because they
            // share the one colliding flag.
            StartCoroutine(AvoidObstacleDrag());
        }
    }

    public virtual IEnumerator AvoidObstacleDrag()
    {
        while ((colliding))
        {
            panda.SendMessage("GameOver");
            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual void OnCollisionExit2D(Collision2D c)
    {
        if ((RuntimeServices.EqualityOperator(c.gameObject.tag, "Obstacle")))
            colliding = false;
    }
}
