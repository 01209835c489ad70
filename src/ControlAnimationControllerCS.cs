/*
 * Shows the control scheme saved under ks_control (0 touch screen, 1 tilt) and fires onFinish
 * onFinishDelay seconds after Initialize. Initialize activates the first object in controls whose
 * ControlTypeSelectorCS matches; HideControls turns that object off again. The tutorial object is
 * toggled separately.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
public class ControlAnimationControllerCS : MonoBehaviour {
    public enum ControlType{
        TouchScreen,
        Tilt
    };

    public float onFinishDelay;
    public GameObject controlTutorial;
    public GameObject[] controls;
    public List<EventDelegate> onFinish;
    private GameObject chosenControl;
    
    public void Initialize () {
        // A saved value that matches no entry shows nothing, but onFinish still fires.
        ControlType control = (ControlType)PlayerPrefs.GetInt("ks_control",0);
        foreach(GameObject item in controls){
            ControlType itemControl = item.GetComponent<ControlTypeSelectorCS>().controlType;
            if(itemControl == control){
                chosenControl= item;
                chosenControl.SetActive(true);
                break;
            }
        }
        StartCoroutine("OnFinish");
    }

    public void InitializeTutorial () {
        controlTutorial.SetActive(true);
    }

    public void TerminateTutorial () {
        controlTutorial.SetActive(false);
    }

    IEnumerator OnFinish () {
        yield return new WaitForSeconds(onFinishDelay);
        EventDelegate.Execute(onFinish);
    }

    public void HideControls (){
        // Covers the case where Initialize never ran or found no match.
        if(chosenControl!=null){
            chosenControl.SetActive(false);
        }
    }

}
