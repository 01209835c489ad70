using UnityEngine;

/// <summary>
/// Marks the intro's demo race: while isTutorialOn, the race gives five hearts and uses the
/// default rider look and map.
/// </summary>
public class StateManagerTutorial : MonoBehaviour {

	public bool isTutorialOn;
}
