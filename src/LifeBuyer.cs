/*
 * A button that buys hearts with coins. It shows only when the player can afford the price and
 * hearts are not full; in testing mode only the heart check applies. Each purchase deducts the
 * price, raises it by heartPriceDelta and adds a heart. GameOver copies the purchase count to
 * StateManagerJS.
 */
using UnityEngine;

public class LifeBuyer : MonoBehaviour 
{
	public bool testing;

	public LifeScript life;

	public UILabel guiPrice;
	public int heartPrice;
	public int heartPriceDelta;

	public CoinCounter coinCounter;

	private int lifesBought;

	// Use this for initialization
	void Start () 
	{
		lifesBought = 0;
		CheckForEnable();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Update stops once the object is inactive, so showing the button again depends on outside
		// calls to CheckForEnable, such as the one in LifeScript.DecreaseHeart.
		CheckForEnable();
	}

	public void CheckForEnable()
	{
		if(!testing)
		{
			if(coinCounter.GetCoinCounter() >= heartPrice && life.activeHearts < life.maxHearts)
			{
				guiPrice.text = "$" + heartPrice;
				this.gameObject.SetActive(true);
			}
			else
			{
				guiPrice.text = "$" + heartPrice;
				this.gameObject.SetActive(false);
			}
		}
		else
		{
			if(life.activeHearts < life.maxHearts)
			{
				guiPrice.text = "$" + heartPrice;
				this.gameObject.SetActive(true);
			}
			else
			{
				guiPrice.text = "$" + heartPrice;
				this.gameObject.SetActive(false);
			}
		}
	}
	
	public void OnClick()
	{
		if(!testing)
		{
			if(coinCounter.GetCoinCounter() >= heartPrice && life.activeHearts < life.maxHearts)
			{
				coinCounter.DecreaseCoins(heartPrice);
				// The price grows linearly; with heartPrice 100 and delta 50, successive purchases
				// cost 100, 150 and 200.
				heartPrice = heartPrice + heartPriceDelta;
				life.AddHeart(1);
				
				lifesBought ++;
			}
		}
		else
		{
			if(life.activeHearts < life.maxHearts)
			{
				// In testing mode the heart is free, and AddHeartDemo may schedule a demo reset.
				life.AddHeartDemo(1);
			}
		}
	}

	public void DisableButton()
	{
		this.gameObject.SetActive(false);
	}

	public void GameOver()
	{
		StateManagerJS.lifesBought = lifesBought;
	}
}
