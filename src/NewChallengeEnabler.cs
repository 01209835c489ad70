/*
 * Bundles a selection list and its reward tier into one object, so both fit the single argument
 * SendMessage takes.
 */
using UnityEngine;

[System.Serializable]
public class NewChallengeEnabler{

	public System.Collections.Generic.List<Challenge> selectedChallenges;
	public int reward;

	public NewChallengeEnabler(System.Collections.Generic.List<Challenge> selectedChallenges, 
										int reward){
		this.selectedChallenges = selectedChallenges;
		this.reward = reward;
	}

}
