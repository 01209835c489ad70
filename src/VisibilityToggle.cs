/*
 * Flips the visible flag on each ToggleVisibility call; with the Hide type, the GameObject is
 * deactivated or activated to match the new state.
 */
using System;
using UnityEngine;

[Serializable]
public class VisibilityToggle : MonoBehaviour
{
    public bool visible;
    public TypeVC type;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void ToggleVisibility()
    {
        if (visible)
        {
            if (type == TypeVC.Alpha)
            {
            }
            else if (type == TypeVC.ScaleX)
            {
            }
            else if (type == TypeVC.Hide)
                gameObject.SetActive(false);
            // The flag flips whatever the type, so a Hide object's active state only tracks it if
            // visible matched that state at the start.
            visible = false;
        }
        else
        {
            if (type == TypeVC.Alpha)
            {
            }
            else if (type == TypeVC.ScaleX)
            {
            }
            else if (type == TypeVC.Hide)
                gameObject.SetActive(true);
            visible = true;
        }
    }
}
