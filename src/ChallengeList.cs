/*
 * Builds three reward tiers (0, 1, 2) for each challenge text found in the localized table, keeps
 * them in list, and decides which COIN challenges are active. Start must count, then create, then
 * make the first-use random pick, then fill the selection, since each step reads what the previous
 * one fills. Active COIN picks are saved as fullIds under ks_challenge_c1 to c3 and restored
 * through isAvailable. A completed or discarded challenge is replaced by a random one of the same
 * tier, and the shower object is messaged to redraw.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChallengeList : MonoBehaviour
{
	//Types of challenges
	const	int	FALSE					= 0;
	const	int	TRUE					= 1;
	const 	string STAR				= "STAR";
	const 	string COIN		 		= "COIN";
	static readonly	int INVALID						= -1;
	int numChallenges 				= 10;
	UnityScript.Lang.Array list;	// para la creación de los challenges
	int coinTypeCounter				;
	int starTypeCounter				;
	/// <summary>
	/// Shared tier counter: createChallenges cycles it 0, 1, 2 and leaves it back at 0, and
	/// getDescription and countChallenges read it to build their keys.
	/// </summary>
	int rew							;	//For graphic and array purposes
	
	public GameObject shower;
	public GameObject challengePopUpCaller;
	public GameObject coinCounter;
	
	public System.Collections.Generic.List<Challenge> selectedChallenges = new System.Collections.Generic.List<Challenge>();	//Selecting arrays (coins-stars)
	System.Collections.Generic.List<Challenge> oldChallenges = new System.Collections.Generic.List<Challenge>();
	
	string language;
	MultiLanguageSupport challenges;

	public virtual void Start()
	{
		list = new UnityScript.Lang.Array();
		
		language = PlayerPrefs.GetString("ks_language", "Spanish");
		challenges = new MultiLanguageSupport("Strings/challenges", language);
		
	
		// countChallenges reads tier rew, still 0 here, and each id gets three tiers, so 5 texts
		// give numChallenges 15.
		numChallenges = countChallenges()*3;
		
		createChallenges();
		
		
		// ks_firstuse defaults to TRUE, so only the first run picks random COIN challenges; later
		// runs rely on the fullIds isAvailable finds in PlayerPrefs.
		if(PlayerPrefs.GetInt("ks_firstuse", TRUE) != FALSE)
		{
			PlayerPrefs.SetInt("ks_firstuse",FALSE);
			enablerOfChallenges();
		}
		FillArrayOfSelected(COIN);
	}

	public virtual void Update()
	{
	}
	

	public virtual void enablerOfChallenges()
	{
		// The int overload of Random.Range excludes its upper bound, and coinTypeCounter counts
		// three entries per id, so each r is a position among the COIN ids: with 4 COIN ids, r1
		// lies in 0..3.
		var r1 = Mathf.Round((Random.Range(0,coinTypeCounter/3)));
		var r2 = Mathf.Round((Random.Range(0,coinTypeCounter/3)));
		var r3 = Mathf.Round((Random.Range(0,coinTypeCounter/3)));

		var rew1 = 0;
		var rew2 = 0;
		var rew3 = 0;
		
		Debug.Log("List size: " + list.length);
		// COIN challenges are counted per tier, and the one whose position matches r1, r2 or r3 is
		// activated and its fullId saved under c1, c2 or c3.
		for(var i = 0; i<list.length; i++)
		{
			Challenge challenge = list[i] as Challenge;
			if(challenge.getType().Equals(COIN))
			{
				int rew = challenge.getReward();
				
				if( rew == 0 )
				{
					if(rew1 == r1)
					{
						PlayerPrefs.SetInt("ks_challenge_c1", challenge.getFullId());
						challenge.setActive(true);	
					}
					rew1++;
				}
				else if( rew == 1 )
				{
					if(rew2 == r2)
					{
						PlayerPrefs.SetInt("ks_challenge_c2", challenge.getFullId());
						challenge.setActive(true);	
					}
					rew2++;
				}
				else if( rew == 2 )
				{
					if(rew3 == r3)
					{
						PlayerPrefs.SetInt("ks_challenge_c3", challenge.getFullId());
						challenge.setActive(true);
					}
					rew3++;
				}
				
			}
		}
	}
	
	public virtual void createChallenges()
	{
		
		int fullId 			= 0;
		string desc 		= null;
		System.Func<bool> validation;

		string challengeType;
			
		// i advances only when rew wraps from 2 to 0, so each id yields three challenges with
		// consecutive fullIds: id 1 gives fullIds 3, 4, 5 with keys challenge_1.0, challenge_1.1,
		// challenge_1.2.
		for(var i = 0; i < numChallenges/3; )
		{
		
			desc = getDescription(i);
			// Split on every underscore: COIN_Pick coins gives type COIN and description Pick
			// coins, and text after a second underscore is dropped.
			var cache  = desc.Split("_"[0]); //It's a cache array, could've also been named newdesc, or whatever
			challengeType = cache[0];
			desc = cache[1];
			
			// The returned function reads ChallengesValidations.difficulty, so SetDifficulty must
			// be called with the tier before it is invoked.
			validation = GetFunction(i, rew);
			Challenge challenge = new Challenge(fullId,
													i, 
													("challenge_" + i + "." + rew),
													desc,
													rew,
													challengeType,
													false,
													validation
													);
			
			if(challenge.getType() == COIN)
			{
				coinTypeCounter++;
				// Active only when this fullId matches one of the three saved ks_challenge_c keys.
				challenge.setActive(isAvailable(fullId));
			}
			else if(challenge.getType() == STAR)
			{
				starTypeCounter++;
				// A stored 0 activates the STAR challenge once and resets the key to 1, so it
				// stays active only for the run that first reads the 0.
				if(PlayerPrefs.GetInt("ks_challengeid_" + i,1) == 0){
					PlayerPrefs.SetInt("ks_challengeid_" + i, 1);
					challenge.setActive(true);	
				}
				else{
					challenge.setActive(false);
				}
				
			}
			rew++;
			if(rew == 3)
			{	
				rew = 0;
				i++;
			}
			
			list.Add(challenge);
			fullId++;
		}
	}	
	
	public virtual void FillArrayOfSelected(string type)
	{
		// Cleared and refilled in place, so anyone holding selectedChallenges, such as a
		// NewChallengeEnabler, sees the new selection.
		selectedChallenges.Clear();
	
		foreach(Challenge c in list)
		{
			if(c.getType().Equals(type) && c.isActive())
			{
				selectedChallenges.Add(c);
			}
		}
	}
	
	//-------------------------------------------- SAVE COINS ---------------------------------------
	public virtual void SaveCoins(){
		coinCounter.SendMessage("SaveCoinsNoMoreInfo");
	}
	
	public virtual void SaveCoinsAfterChallenges(){
		coinCounter.SendMessage("SaveCoins");
	}
	
		
	/// <summary>
	/// Coroutine; difficultyOfCompleted stays -1 unless a challenge has fullId idCompleted. The
	/// replacement is activated before the waits, oldChallenges, filled earlier by
	/// CloneOldSelected, is shown after 3 s, and the new selection with its tier 0.8 s later.
	/// </summary>
	public virtual IEnumerator SelectNewChallenge( int idCompleted)
	{	
		int difficultyOfCompleted = -1;

		foreach(Challenge cachedChallenge in list)
		{
			if(cachedChallenge.getFullId() == idCompleted)
			{
				difficultyOfCompleted = cachedChallenge.reward;

				coinCounter.SendMessage("CalculateMultiplier", cachedChallenge.reward); //Calcular Multiplicador
				
				cachedChallenge.setActive(false);//Desactivar el reto completado, para que no aparezca de nuevo
			}
		}
		
		FindNextChallenge(COIN, difficultyOfCompleted, idCompleted);//Buscar el nuevo reto, escogido aleatoriamente
		FillArrayOfSelected(COIN);//Actualizar la lista de array del "view".
		
		//Para que la animación de desaparecer del otro reto ya esté terminada
		yield return new WaitForSeconds(3f);
		challengePopUpCaller.SendMessage("Initialize");
		shower.SendMessage("ShowChallenges", oldChallenges);
		
		yield return new WaitForSeconds(0.8f); 
	
		NewChallengeEnabler arguments = new NewChallengeEnabler(selectedChallenges, difficultyOfCompleted);
		shower.SendMessage("ShowChallengesPostGame", arguments);
	}
	
	/// <summary>
	/// Same replacement as SelectNewChallenge, but with no multiplier message and no delays; the
	/// shower is told at once.
	/// </summary>
	public virtual void DiscardChallenge( int idCompleted)
	{
		int difficultyOfDiscarded = -1;

		foreach(Challenge cachedChallenge in list)
		{
			if(cachedChallenge.getFullId() == idCompleted)
			{
				difficultyOfDiscarded = cachedChallenge.reward;
				cachedChallenge.setActive(false);
			}
		}
		
		FindNextChallenge(COIN, difficultyOfDiscarded, idCompleted);
		FillArrayOfSelected(COIN);
		
		NewChallengeEnabler arguments = new NewChallengeEnabler(selectedChallenges, difficultyOfDiscarded);
		shower.SendMessage("ShowChallengesAfterDiscard", arguments);
	}
	
	//We have to enable a challenges of equal difficulty
	public virtual void FindNextChallenge(string type, int rew, int exclude)
	{
		// Draws random indices until it hits an inactive challenge of this type and tier other
		// than exclude, so it returns only when such a challenge exists.
		while(true)
		{		
			var index  = Random.Range(0, list.length);
			Challenge best = list[index] as Challenge;
			
			if( (best.getType().Equals(type)) && 
				(!best.isActive()) &&
				(rew == best.reward) &&	
				(best.getFullId() != exclude))
			{
				best.setActive(true);
			
				int newRew = rew+1;
				
				// Tier 0 is saved under ks_challenge_c1, tier 1 under c2 and tier 2 under c3,
				// overwriting the saved fullId of the challenge it replaces.
				PlayerPrefs.SetInt("ks_challenge_c" + newRew, best.getFullId());

				break;	
			}
			
		}
	}
	//-------------------------------------------- GETTERS ---------------------------------------
	public virtual System.Collections.Generic.List<Challenge> GetArrayOfSelected()
	{
		return selectedChallenges;
	}
	
	public virtual string getDescription(int id)	//This is done for the 1-2-3 challenges
	{
		string cachedDescription = challenges.GetString("challenge_" + id + "." + rew);
		cachedDescription = cachedDescription.Replace("\\n", "\n");
		return cachedDescription;
	}
	
	public virtual int countChallenges()
	{
		int iterator = 0;
		while(true)
		{
			// Counts ids from 0 and stops at the first key GetString cannot find, which it returns
			// as string.Empty, so a gap in the ids hides all later texts.
			var txt =challenges.GetString("challenge_" + iterator + "." + rew);
			if(!txt.Equals(string.Empty))
			{
				iterator++;
			}
			else
			{
				break;
			}
		}
		return iterator;
	}
	
	public virtual string getType(int id)
	{
		string type = null;
		switch(id)
		{
			case 0:	type = COIN;	break;
			default:type = STAR;break;
		}
		return type;
	}
	
	public virtual bool isAvailable(int id)
	{
		bool isAvailable = (id == PlayerPrefs.GetInt("ks_challenge_c1",INVALID));

		if(!isAvailable) {
			isAvailable = (id == PlayerPrefs.GetInt("ks_challenge_c2",INVALID));
		}
		
		if(!isAvailable) {
			isAvailable = (id == PlayerPrefs.GetInt("ks_challenge_c3",INVALID));
		}
		
		return isAvailable;
	}
	
	//This is so the 3 finished challenges remain at the end of the game without letting 
	//outside code modify the object
	public virtual void CloneOldSelected(){
		// A fresh list keeps the finished selection after selectedChallenges is cleared and
		// refilled, though the Challenge objects themselves are shared.
		this.oldChallenges = new System.Collections.Generic.List<Challenge>();
		
		foreach(Challenge c in selectedChallenges)
		{
			oldChallenges.Add(c);
		}
	}
	
	public virtual System.Collections.Generic.List<Challenge> GetOldSelected(){
		return oldChallenges;
	}
	
	public virtual System.Func<bool> GetFunction(int id, int reward){
		System.Func<bool> cachedFunction;
		
		// Ids 2 and 3, and any id above 12, fall through to F0_RubObstacles.
		switch (id)
		{
		    case  0: cachedFunction = ChallengesValidations.F0_RubObstacles; break;
			case  1: cachedFunction = ChallengesValidations.F1_ReachScore; break;
			case  4: cachedFunction = ChallengesValidations.F4_MinCoinPicker; break;
			case  5: cachedFunction = ChallengesValidations.F5_CoinPercDist; break;
			case  6: cachedFunction = ChallengesValidations.F6_MinOvertakes; break;
			case  7: cachedFunction = ChallengesValidations.F7_FlashPercDist; break;
			case  8: cachedFunction = ChallengesValidations.F8_NoLifesTill; break;
			case  9: cachedFunction = ChallengesValidations.F9_MinBoostTrigg; break;
			case 10: cachedFunction = ChallengesValidations.F10_MinSpinCount; break;
			case 11: cachedFunction = ChallengesValidations.F11_MinLifesBuy; break;
			case 12: cachedFunction = ChallengesValidations.F12_MinDistNoBst; break;
			default:  cachedFunction = ChallengesValidations.F0_RubObstacles; break;
		}
		
		return cachedFunction;		
	}	
}
