/*
 * Each frame, scrolls the texture vertically at speed0 plus the running effect's speed times
 * multiplier; the x offset is forced to 0.
 */
using UnityEngine;

public class MaterialOffset : MonoBehaviour {
    public RunningEffect run;
    public float speed0;
    public float speed;
    public float multiplier;

    void Start () {
    
    }

    void Update () {
        speed = speed0+run.speed*multiplier;
        renderer.material.mainTextureOffset = new Vector2(0, renderer.material.mainTextureOffset.y + Time.deltaTime * speed);
    }
}
