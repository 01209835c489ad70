/*
 * Tags a control object with its ControlType and forwards Initialize by message to each listed
 * child.
 */
using UnityEngine;

[System.Serializable]
public class ControlTypeSelector : MonoBehaviour {
	public ControlType controlType;
	public GameObject[] children;
	
	public virtual void Initialize() {
		foreach(GameObject child in children) {
			child.SendMessage("Initialize");
		}
	}
	
	public virtual void Main() {}
}
