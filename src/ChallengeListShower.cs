/*
 * Fills challenge labels and icons from a list passed in or read from a ChallengeList component,
 * picking each slot by the challenge's reward value. After a game, a coroutine shows a check icon,
 * adds reward+1 to the stored "ks_xp" value, and then swaps the check for the refreshed challenges
 * and a "new" marker. At Start the chosen overflow mode is copied onto the solid labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System; // Arrays, Exceptions

public class ChallengeListShower : MonoBehaviour {

	public GameObject challengesObject;

    public bool automaticStart;

    /// <summary>
    /// Start copies this mode onto every entry of labelsSolid.
    /// </summary>
    public UILabel.Overflow overflow;

	List<Challenge> challenges;
	
	public UILabel [] labelsSolid;
    public LabelManager [] labels;
	public IconManager [] icons;

    public LabelNew [] labelNew;
    public LabelNew [] iconCheck;


	// Use this for initialization
	void Start () {

        if (automaticStart)
        {
            ShowChallengesWithoutList();
        }

        foreach(UILabel l in labelsSolid)
        {
            l.overflowMethod = overflow;
        }
	}
	
	public void ShowChallenges(List<Challenge> chall){
		
		// Get Selected Challenges
        challenges = chall;
		
		foreach(Challenge c in challenges){
            // Each challenge's reward value picks its slot, so labels and icons need an entry for
            // every reward value in the list.
            labels[c.reward].lType = LabelManager.LabelType.Challenge;
			labels[c.reward].UpdateLabel(c.getKeyString());
			icons[c.reward].UpdateIcon(c.getReward()+1);
		}
	
	}

    public void ShowChallengesPostGame(NewChallengeEnabler arguments)
    {
        StartCoroutine(PausedUnlock(arguments));
    }

    public void ShowChallengesAfterDiscard(NewChallengeEnabler arguments)
    {
        // Get Selected Challenges
        challenges = arguments.selectedChallenges;

        foreach (Challenge c in challenges)
        {
            labels[c.reward].lType = LabelManager.LabelType.Challenge;
            labels[c.reward].UpdateLabel(c.getKeyString());
            icons[c.reward].UpdateIcon(c.getReward() + 1);
        }
    }

    IEnumerator PausedUnlock(NewChallengeEnabler arguments)
    {
        // Get Selected Challenges
        challenges = arguments.selectedChallenges;

        // This is used for later, to enable labelNew where appropriate
        int rew = arguments.reward;

        // Wait some seconds before unlock for animation
        yield return new WaitForSeconds(0.5f);
        
        // First show icon check in the appropriate place
        iconCheck[rew].Enable();

        // Unlock
        int xp = PlayerPrefs.GetInt("ks_xp", 0);
        
        // XP grows by the reward index plus one, so reward 0 adds 1 and reward 2 adds 3.
        xp += (rew + 1);

        PlayerPrefs.SetInt("ks_xp",xp);

        // The check icon stays for 3 seconds before the refreshed challenges replace it.
        yield return new WaitForSeconds(3);

        // Change from icon check to challenge
        foreach (Challenge c in challenges)
        {
            labels[c.reward].lType = LabelManager.LabelType.Challenge;
            labels[c.reward].UpdateLabel(c.getKeyString());
            icons[c.reward].UpdateIcon(c.getReward() + 1);
        }

        // Hide icon check again
        iconCheck[rew].Disable();
        
        // Show word new
        labelNew[rew].Enable();
    }

    public void ShowChallengesWithoutList()
    {
        StartCoroutine("LoadChallenges");
    }
	
	IEnumerator LoadChallenges(){
		
		int cont = 0;
		
		ChallengeList challengeList = (ChallengeList)challengesObject.GetComponent("ChallengeList");

		// Get Selected Challenges
        challenges = challengeList.selectedChallenges;
		
		// Polls every 0.1 s until the list has entries; the list is read from ChallengeList once,
		// so only entries added to that same object end the wait.
		while(challenges.Count==0)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		foreach(Challenge c in challenges){
            labels[c.reward].lType = LabelManager.LabelType.Challenge;
			labels[c.reward].UpdateLabel(c.getKeyString());
			icons[c.reward].UpdateIcon(c.getReward()+1);
			cont++;
		}
	}
	
}
