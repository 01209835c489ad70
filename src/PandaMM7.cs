using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Makes a menu object bob up and down around its starting height.
/// </summary>
[Serializable]
public class PandaMM7 : MonoBehaviour
{
    public float initialPosition;
    public bool jumpEnded;
    public float maxYMovement = 2;
    public float delta;

    public virtual void Start() => initialPosition = transform.localPosition.y;

    public virtual void Update()
    {
        float offset = transform.localPosition.y - initialPosition;
        // The turn point is drawn again every frame between half of maxYMovement and all of it, so
        // the bob height varies. With maxYMovement = 2, it turns somewhere between 1 and 2 units,
        // and only while moving away from the start.
        if (Mathf.Abs(offset) > Random.Range(maxYMovement / 2, maxYMovement) && offset * delta > 0)
            delta *= -1;
        
        // The step is per frame, not per second, so the speed depends on frame rate. Delta starts
        // at 0 unless it is set, and then the object never moves.
        float newY = transform.localPosition.y + delta;
        Vector3 v = transform.localPosition;
        v.y = newY;
        transform.localPosition = v;
    }
}
