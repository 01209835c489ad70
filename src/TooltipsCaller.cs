/*
 * Configures a toast controller: with the tutorial flag set it shows a random tooltip key,
 * otherwise it passes its own key, accept handlers and button offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class TooltipsCaller : MonoBehaviour {

    public ToastController tc;
    public StateManagerJS stateManager;

    /// <summary>
    /// When this is false, Initialize must be called from elsewhere.
    /// </summary>
    public bool initializeAtStart = true;

    public int maxTooltipsNumber;
    public string keyString;

    public Vector3 deltaPositionButton;

    public List<EventDelegate> onAccept;

	// Use this for initialization
	void Start () {

        if (initializeAtStart)
        {
            Initialize();
        }

    }

    public void Initialize()
    {
        if (stateManager.tutorialLaunched)
        {
            // Random.Range with ints excludes the maximum, so keys run from tooltip_0 to
            // tooltip_(maxTooltipsNumber-1).
            tc.keyString = "tooltip_" + Random.Range(0, maxTooltipsNumber);
            tc.Initialize();
        }
        else
        {
            tc.keyString = keyString;
            tc.onAccept = onAccept;
            tc.deltaPositionButton = deltaPositionButton;
            tc.Initialize();
        }
    }

    public void HideTooltips()
    {
        tc.FadeOut();
    }
}
