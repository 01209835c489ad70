/*
 * Shows the saved control scheme's enum name, such as Tilt, through the LabelManager on this
 * object; call UpdateLabel again after the setting changes.
 */
using UnityEngine;

public class ControlLabel : MonoBehaviour {

    void Start () {
        UpdateLabel();    
    }

    public void UpdateLabel() {
        ControlAnimationControllerCS.ControlType control = (ControlAnimationControllerCS.ControlType)PlayerPrefs.GetInt("ks_control",0);
        gameObject.GetComponent<LabelManager>().UpdateLabel(control.ToString());
    }
}
