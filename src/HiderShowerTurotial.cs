/*
 * Shows or hides targetObjs, or this object itself when the list is empty. When
 * stateManager.tutorialLaunched is false, Start hides them, or shows them if inverseFunctionality
 * is set, and Invert does the opposite. Neither Start nor Invert changes anything while the
 * tutorial is launched.
 */
using UnityEngine;

using System.Collections.Generic;
public class HiderShowerTurotial : MonoBehaviour {
    public StateManagerJS stateManager;
    public bool inverseFunctionality;
    public List<GameObject> targetObjs;
	void Start () {
        if(!stateManager.tutorialLaunched){
            if(inverseFunctionality){
                Enable();
            }
            else{
                Disable();
            }
        }
    }
    
    public void Enable () {
        if(targetObjs.Count > 0){
            foreach(GameObject item in targetObjs){
                item.SetActive(true);
            }
        }
        else{
            gameObject.SetActive(true);
        }
    }
    
    public void Disable () {
        if(targetObjs.Count >0){
            foreach(GameObject item in targetObjs){
                item.SetActive(false);
            }
        }
        else{
            gameObject.SetActive(false);
        }
    }
    
    public void Invert () {
        if(!stateManager.tutorialLaunched){
            if(inverseFunctionality){
                Disable();
            }
            else{
                Enable();
            }
        }
    }
}
