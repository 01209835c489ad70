/*
 * Each frame, places this object at the horizontal centre of the camera's top or bottom screen
 * edge, at depth z in front of the camera.
 */
using UnityEngine;

public class CameraBorderChaser : MonoBehaviour {
    public float z;
    public Camera camera;
    public bool bottom=false;
    public bool top= false;


    void Start () {
        
    }

    void Update () {
        Rect screenSpace = camera.pixelRect;
        float x = screenSpace.xMax/2;
        
        // When both flags are set, bottom wins; with neither set, the object stays where it is.
        if(bottom){
            transform.position = camera.ScreenToWorldPoint(new Vector3(x,screenSpace.yMin,z));
        }
        else if(top){
            transform.position = camera.ScreenToWorldPoint(new Vector3(x,screenSpace.yMax,z));
        }
    }
}
