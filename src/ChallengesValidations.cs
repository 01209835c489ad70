/*
 * Checks the current run's counters against per-tier thresholds. SetDifficulty maps reward 0, 1, 2
 * to Easy, Medium, Hard in one static field that every F function reads, so it must run before a
 * validation delegate from ChallengeList is invoked. Each function reads StateManagerJS statics
 * and returns true only when the condition of the current tier holds, and false while difficulty
 * is Error.
 */
using UnityEngine;

public enum ChDifficulty{ Error, Easy, Medium, Hard }

[System.Serializable]
public class ChallengesValidations : MonoBehaviour {

	/// <summary>
	/// Starts as Error, the enum's first value, until SetDifficulty runs.
	/// </summary>
	public static ChDifficulty difficulty;
		
	public static void SetDifficulty(int rew)
	{
		// Any other value leaves the previous difficulty in place.
		switch(rew)
		{
			case 0: difficulty = ChDifficulty.Easy	; break;
			case 1: difficulty = ChDifficulty.Medium; break;
			case 2: difficulty = ChDifficulty.Hard	; break;
		}
	}

	public static bool F0_RubObstacles()
	{
		var ret = false;
		switch(difficulty)
		{
			case ChDifficulty.Easy:		if (StateManagerJS.rubCounts>=10) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.rubCounts>=15) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.rubCounts>=20) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F1_ReachScore()
	{
		var ret = false;
		switch(difficulty)
		{
			// Inclusive score thresholds of 1500, 2000 and 2500.
			case ChDifficulty.Easy:		if (StateManagerJS.score>=1500) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.score>=2000) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.score>=2500) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F4_MinCoinPicker()
	{
		var ret = false;
		switch(difficulty)
		{
			case ChDifficulty.Easy:		if (StateManagerJS.coins>=40) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.coins>=50) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.coins>=60) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F5_CoinPercDist()
	{
		var ret = false;
		// Float division: 35 coins of 50 launched gives 70, which fails Medium's strict > 70. With
		// nothing launched and no coins it is NaN, and every comparison is false.
		var coinPerc = StateManagerJS.coins*100f / StateManagerJS.totalCoinsLaunched;
		switch(difficulty)
		{
			// The score must also fall inside a closed band, 800 to 1000 for Easy, so a higher
			// score fails.
			case ChDifficulty.Easy:		if (coinPerc >  60 && StateManagerJS.score>= 800 && StateManagerJS.score <= 1000) ret = true;
			break;
			case ChDifficulty.Medium:	if (coinPerc >  70 && StateManagerJS.score>=1000 && StateManagerJS.score <= 1200) ret = true;
			break;
			case ChDifficulty.Hard:		if (coinPerc >  80 && StateManagerJS.score>=1200 && StateManagerJS.score <= 1400) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F6_MinOvertakes()
	{
		var ret = false;
		switch(difficulty)
		{
			// Obstacles evaded over the whole run: 80, 110 or 140.
			case ChDifficulty.Easy:		if (StateManagerJS.totalObstaclesEvaded>=80 ) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.totalObstaclesEvaded>=110) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.totalObstaclesEvaded>=140) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F7_FlashPercDist()
	{
		var ret = false;
		// Share of flashes photographed, compared strictly: 9 of 10 gives 90, which is not enough
		// for Hard.
		var flashPerc = StateManagerJS.picturesTaken*100f/ StateManagerJS.totalFlashesLaunched;
		switch(difficulty)
		{
			case ChDifficulty.Easy:		if (flashPerc > 70 && StateManagerJS.score >= 1000) ret = true;
			break;
			case ChDifficulty.Medium:	if (flashPerc > 80 && StateManagerJS.score >= 1500) ret = true;
			break;
			case ChDifficulty.Hard:		if (flashPerc > 90 && StateManagerJS.score >= 2000) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F8_NoLifesTill()
	{
		var ret = false;
		switch(difficulty)
		{
			// Passes only if no life was bought at all during the run.
			case ChDifficulty.Easy:		if (StateManagerJS.lifesBought==0 && StateManagerJS.score>=1300) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.lifesBought==0 && StateManagerJS.score>=1600) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.lifesBought==0 && StateManagerJS.score>=1900) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F9_MinBoostTrigg()
	{
		var ret = false;
		switch(difficulty)
		{
			case ChDifficulty.Easy:		if (StateManagerJS.boostsLaunched>=1) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.boostsLaunched>=2) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.boostsLaunched>=3) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F10_MinSpinCount()
	{
		var ret = false;
		switch(difficulty)
		{
			// Reads turnsCounter, not spinDegreesCounter.
			case ChDifficulty.Easy:		if (StateManagerJS.turnsCounter>=1) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.turnsCounter>=2) ret = true;
			break;
			case ChDifficulty.Hard:		if (StateManagerJS.turnsCounter>=3) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F11_MinLifesBuy()
	{
		var ret = false;
		switch(difficulty)
		{
			// The opposite of F8: here buying lives is the goal.
			case ChDifficulty.Easy:	 	if (StateManagerJS.lifesBought>=5 ) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.lifesBought>=8 ) ret = true;
			break;
			case ChDifficulty.Hard:	 	if (StateManagerJS.lifesBought>=10) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
	
	public static bool F12_MinDistNoBst()
	{
		var ret = false;
		switch(difficulty)
		{
			// Both the score and a run with zero boosts are required.
			case ChDifficulty.Easy:		if (StateManagerJS.score>=1300 && StateManagerJS.boostsLaunched == 0) ret = true;
			break;
			case ChDifficulty.Medium:	if (StateManagerJS.score>=1600 && StateManagerJS.boostsLaunched == 0) ret = true;
			break;
		 	case ChDifficulty.Hard:		if (StateManagerJS.score>=1900 && StateManagerJS.boostsLaunched == 0) ret = true;
			break;
		} StateManagerJS.PrintValues();
		return ret;
	}
}
