/*
 * Sets this object's UISprite to the sprite named "ch_" plus the reward, such as ch_3.
 */
using UnityEngine;

public class IconManager : MonoBehaviour {

    public IconManager()
    {

    }

    public void UpdateIcon(int reward)
    {
        string keyString = "ch_" + reward;
        gameObject.GetComponent<UISprite>().spriteName = keyString;
    }
}
