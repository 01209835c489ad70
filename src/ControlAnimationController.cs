/*
 * Reads the saved control scheme (key "ks_control", default 0) and activates only the first
 * control whose ControlTypeSelector matches it.
 */
using UnityEngine;

[System.Serializable]
public class ControlAnimationController : MonoBehaviour
{
	public GameObject[] controls;
	
	public virtual void Initialize() {
  	ControlType type = (ControlType) PlayerPrefs.GetInt("ks_control", 0);
		foreach(GameObject control in controls) {
			ControlType checkType = ((ControlTypeSelector)control.GetComponent(typeof(ControlTypeSelector))).controlType;
			if(checkType == type) {
				control.SetActive(true);
				break;
			}
		}
	}
	
	public virtual void Main() {}
}
