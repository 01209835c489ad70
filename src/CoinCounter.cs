/*
 * Keeps the coins of the current run in coinCounter and the saved total in PlayerPrefs under
 * "ks_coins". Pickups and spending change coinCounter, refresh the label, recheck the life buyer,
 * copy the count into StateManagerJS and fire onCoinChange. At the end of a run, SaveCoins adds
 * the run's coins to the saved total at once. A coroutine then updates the running average and
 * animates the label counting from the total read at Start up to the new one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoinCounter : MonoBehaviour
{
    [HideInInspector]
    public int coinCounter;

	public UILabel coins;
	public LifeBuyer buyer;
	public ParticleSystem coinsEffect;
	public TweenScale scaler; 
	public List<EventDelegate> onCoinChange;
	bool coinsPlayed;

	int oldNumberCoins;

	void Start () {
		coinsPlayed = false;


		oldNumberCoins = PlayerPrefs.GetInt("ks_coins", 0);
		
        coinCounter = countActualCoins();
        coins.text = "" + coinCounter;
	}

	void Update()
	{

	}

    int countActualCoins()
    {
        return 0;
    }

    public void DecreaseCoins(int amount)
    {
        coinCounter -= amount;
        coins.text = "" + coinCounter;
        buyer.CheckForEnable();
        UpdateStateManager();
		EventDelegate.Execute(onCoinChange);
    }

	public void Add(int amount)
	{
		int actualScore = PlayerPrefs.GetInt("ks_coins", 0);
		actualScore += amount;
		PlayerPrefs.SetInt("ks_coins", actualScore);
		coins.text = "" + actualScore;
	}  

    public void AddCoin()
    {
        coinCounter += 1;
        coins.text = "" +coinCounter;
        buyer.CheckForEnable();
        UpdateStateManager();
        EventDelegate.Execute(onCoinChange);
    }

    void UpdateStateManager()
    {
        StateManagerJS.coins = coinCounter;
    }
    public int GetCoinCounter()
    {
        return coinCounter;
    }

    public void CalculateMultiplier(int multiplier)
    {
		// The argument is raised by 2 before use, so passing 1 triples the run's coins: 10 becomes
		// 30.
		multiplier += 2;
        coinCounter *= multiplier;
        coins.text = "" + coinCounter;
    }

	public void SaveCoins()
	{
		int actualScore = PlayerPrefs.GetInt("ks_coins", 0);
		int newScore = (coinCounter) + actualScore;
		PlayerPrefs.SetInt("ks_coins", newScore);
		StartCoroutine("IncrementAndSave");
	}   

    public void SaveCoinsNoMoreInfo()
    {
        int actualScore = PlayerPrefs.GetInt("ks_coins", 0);
        int newScore = (coinCounter) + actualScore;
        PlayerPrefs.SetInt("ks_coins", newScore);
        StartCoroutine("IncrementAndSave");
    }

    void UpdateAverageCoinsEarned(int gameCoins)
    {
        int gamesPlayed = PlayerPrefs.GetInt("ks_games_played", 0);
        gamesPlayed++;
        float averageCoins = PlayerPrefs.GetFloat("ks_average_coins", 0);
        // Incremental mean: an average of 10 over 2 games plus a game of 16 gives (10*2+16)/3 = 12
        // over 3 games.
        averageCoins = ((averageCoins*(gamesPlayed - 1)) + gameCoins)/gamesPlayed;
        PlayerPrefs.SetInt("ks_games_played", gamesPlayed);
        PlayerPrefs.SetFloat("ks_average_coins", averageCoins);
    }

	public void RefreshValues()
	{
		coins.text = "" + PlayerPrefs.GetInt("ks_coins", 0);
	}
        
    IEnumerator IncrementAndSave()
    {

		yield return new WaitForSeconds(2.5f);
        UpdateAverageCoinsEarned(coinCounter);
		int oldNum = oldNumberCoins;
		coins.text = oldNum + " + " + coinCounter;
		coinsEffect.maxParticles = coinCounter;
		yield return new WaitForSeconds(coinsEffect.duration/2);
		coinsEffect.Play();
		int gameC = coinCounter;
		// Moves one coin per step from the run count to the total; with 3 coins the label shows
		// old+1 + 2, then old+2 + 1, then the loop breaks and the label shows old+3. With 0 coins
		// the loop is skipped and the label shows the old total.
		for(int i = 1; i <= coinCounter; i++)
		{
			gameC --;
			oldNum ++;

			if(gameC == 0)
				break;

			coins.text = oldNum + " + " + gameC;
			
			yield return new WaitForSeconds(0.05f);
		}
		scaler.enabled = true;
		coins.text = "" + oldNum;
	}
}
