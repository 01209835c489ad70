/*
 * Quits the app on Escape. With debug on, it shows the frame rate as a percentage of 30 fps,
 * averaged over windows of updateInterval seconds.
 */
using UnityEngine;

public class FPSCalculator : MonoBehaviour {
    public float updateInterval=1f;
    private float accum   = 0.0f;
    private float frames  = 0.0f;
    private float fps;
    private double lastSample = 0.0;
    private float timeleft;
    public TextMesh guiDebug;
    private int gotIntervals=0;

    private int numberOfFpsReadings;
    private float sumOfFpsReadings;
    private float averageFps;
    public bool debug =false;
    void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        if(debug){
            CalculateFPS();
            // Example: 24 fps shows "Performance: 80%".
            guiDebug.text = "Performance: "+Mathf.Round((fps/30)*100)+"%";
        }
    }
    private void CalculateFPS(){
        ++frames;
        
        float actualSample = Time.realtimeSinceStartup;
        float deltaTime = (float)(actualSample-lastSample);
        lastSample = actualSample;
        
        timeleft -= deltaTime;
        // Averages the rate of each frame instead of counting frames over the window; for example,
        // frames of 0.02 and 0.04 seconds average 37.5, not 33.3.
        accum += 1.0f/deltaTime;
        
        
        // timeleft starts at 0, so the very first frame closes a window made of that single
        // reading.
        if(timeleft <= 0.0)
        {
            fps = accum/frames;
            
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0.0f;
            
            gotIntervals++;
            
            numberOfFpsReadings ++;
            sumOfFpsReadings += fps;
            averageFps = sumOfFpsReadings/numberOfFpsReadings;
        }
    }
}
