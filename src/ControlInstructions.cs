/*
 * On click, runs the onActivate delegates and then swaps the sprite between "customize" and
 * "map_select". When the flag is set, it hides the performance object on the switch to map_select
 * and shows it again on the switch back.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlInstructions : MonoBehaviour {

	public UISprite sprite;
    public GameObject performance;

	public bool hidePerformanceOnToggle;

	public List<EventDelegate> onActivate;
	
	void OnClick()
	{	
		PlayControls();
		ToggleSprite();
    }
	
	public void PlayControls(){
		EventDelegate.Execute(onActivate);
	}

    public void ToggleSprite()
    {
        Debug.Log(sprite.spriteName + " " + sprite.name);
        // A sprite name that matches neither case is left unchanged.
        switch (sprite.spriteName)
        {
            case "customize":
		        sprite.spriteName = "map_select";
                if (hidePerformanceOnToggle)
                {
                    performance.SetActive(false);
                }
                break;
			
			case "map_select":
				  sprite.spriteName = "customize";
                  if (hidePerformanceOnToggle)
                  {
                      performance.SetActive(true);
                  }
                  break;
        }
    }
}
