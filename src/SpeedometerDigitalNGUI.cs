/*
 * Shows the current running speed as a one-decimal number in this object's UILabel, refreshed
 * every frame until GameOver deactivates the object. Start caches the label and reads the
 * motorcycle's speeds before setting startEnded, so Update writes nothing until Start has run.
 */
using UnityEngine;

public class SpeedometerDigitalNGUI : MonoBehaviour {
    public RunningEffect run;
    public GameObject panda;
    public float initialSpeed;
    public float maxSpeed;
    private bool startEnded;
    private UILabel label;
	void Start () {
        initialSpeed = Motorcycle.getInitialSpeed();
        maxSpeed  = Motorcycle.getMaxSpeed();
        label= gameObject.GetComponent<UILabel>();
        startEnded = true;
    }
    
    void Update () {
        if(startEnded){
            // Shows speed × 2300 with one decimal. For example, 0.0123 gives round(282.9) = 283,
            // shown as 28.3. A whole result gets ".0" added.
            float speed = Mathf.Round(run.getSpeed()*10000*2.3f);
            speed = speed/10;
            
            // InvariantCulture always uses "." as the decimal separator, so the Contains check
            // below works under any system locale.
            string res= speed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if(res.Contains(".")){
                label.text = res;
            }
            else{
                label.text = res+".0";
            }
        }
    }

    public void GameOver () {
        gameObject.SetActive(false);
    }
}
