/*
 * Each frame, shows the left or right arrow button as pressed to match the panda's left and right
 * flags; the bar stays hidden unless the saved ks_controls_visible setting is on.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {
    public PandaScript1 panda;
    public UISprite spL;
    public UISprite spR;
    private bool controlsVisible;

    void Awake () {
        // Read once at wake, so Enable follows the setting as it was then, and the bar starts
        // hidden until Enable runs.
        controlsVisible = PlayerPrefs.GetInt("ks_controls_visible", 1) == 1 ? true : false;
        gameObject.SetActive(false);
    }

    void Update () {
        // Left wins when both flags are set.
        if(panda.left){
            spL.spriteName = "arrow_l_button_pressed";
            spR.spriteName = "arrow_r_button";
        }
        else if(panda.right){
            spL.spriteName = "arrow_l_button";
            spR.spriteName = "arrow_r_button_pressed";
        }
        else{
            spL.spriteName = "arrow_l_button";
            spR.spriteName = "arrow_r_button";
        }
    }

    public void Enable () {
        if(controlsVisible)
            gameObject.SetActive(true);
    }

    public void Disable () {
        gameObject.SetActive(false);
    }
}
