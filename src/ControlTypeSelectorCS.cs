/*
 * Tags a control object with its scheme so that ControlAnimationControllerCS.Initialize can find
 * it.
 */
using UnityEngine;

public class ControlTypeSelectorCS : MonoBehaviour {
    public ControlAnimationControllerCS.ControlType controlType;
}
