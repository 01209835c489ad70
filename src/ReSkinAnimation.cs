/*
 * Swaps the sprites on a character's moto, head and body renderers for same-named sprites from the
 * selected skins, once per frame after animation. Start reads the choices from PlayerPrefs, or
 * uses fixed names during the tutorial. initialize loads each skin's sprite set from Resources and
 * finds the child renderer that matches it, and LateUpdate then replaces each renderer's current
 * sprite by name.
 */
using UnityEngine;

public class ReSkinAnimation : MonoBehaviour {

    public enum ItemType { Map = 0, Moto = 1, Head = 2, Body  = 3 };

    public StateManagerTutorial stateManager;

    private string moto, head, body;

    private SpriteRenderer rMoto, rHead, rBody;
	private Sprite [] arMoto, arHead, arBody;

    private int numberElements = 3;

    void Start () {

        // Get Current Selection
		head = PlayerPrefs.GetString("ks_itemselected_Head",Constant.DEFAULT_HEAD);

        if (stateManager != null)
        {
            if (stateManager.isTutorialOn)
            {
                // In the tutorial, fixed skin names replace the stored choices, including the head
                // value read just above.
                head = "Default";
                body = "Harley";
                moto = "Default";
            }
            else
            {
				body = PlayerPrefs.GetString("ks_itemselected_Body",Constant.DEFAULT_BODY);
				moto = PlayerPrefs.GetString("ks_itemselected_Moto",Constant.DEFAULT_MOTO);
            }
        }
        else
        {
			body = PlayerPrefs.GetString("ks_itemselected_Body",Constant.DEFAULT_BODY);
			moto = PlayerPrefs.GetString("ks_itemselected_Moto",Constant.DEFAULT_MOTO);
        }

        initialize();
	}

    void LateUpdate () {

        // This runs in LateUpdate, so the swap follows whichever sprite the animation set this
        // frame.
        reskin();
 
	}

    /// <summary>
    /// Matching is by sprite name only, so each skin's set must hold sprites named like the
    /// animation frames.
    /// </summary>
    void reskin()
    {
        // Find sprite with same name in array and replace
        // Moto
        rMoto.sprite = System.Array.Find(arMoto, (item => item.name == rMoto.sprite.name));

        // Head
        rHead.sprite = System.Array.Find(arHead, (item => item.name == rHead.sprite.name));

        // Body
        rBody.sprite = System.Array.Find(arBody, (item => item.name == rBody.sprite.name));

    }

    void initialize()
    {
        string itemName = string.Empty;
        string itemType = string.Empty;

		// Sets load from Panda/<item name>/<type>, so moto "Default" loads Panda/Default/moto.
		Sprite [] newResources;

        for (int i = 0; i < numberElements; i++)
        {
            switch (i)
            {
                case 0:
                    itemName = moto;
                    itemType = "moto";
                    break;
                case 1:
                    itemName = head;
                    itemType = "head";
                    break;
                case 2:
                    itemName = body;
                    itemType = "body";
                    break;
            }

            // Load Resources
			newResources = Resources.LoadAll<Sprite>("Panda/"+itemName+"/"+itemType);

            // A renderer becomes the moto, head or body renderer when its current sprite name
            // exists in that set; if several renderers match, the last one found is kept.
            foreach (SpriteRenderer sf in this.GetComponentsInChildren<SpriteRenderer>()) {
				
				string thisSpriteName = sf.sprite.name;
				
				Sprite s = System.Array.Find(newResources, (Sprite item) => item.name == thisSpriteName);
				
				if (s) 
				{
                    switch (i)
                    {
                        case 0:
						    rMoto = sf;
                            arMoto = newResources;
                            break;
                        case 1:
						    rHead = sf;
						    arHead = newResources;
                            break;
                        case 2:
						    rBody = sf;
							arBody = newResources;
                            break;
                    }
				}
			}
        }
    }
}
