/*
 * Debug helpers: one makes gravity point down and wipes all saved preferences, the other adds
 * numberCoins to the stored "ks_coins" total.
 */
using UnityEngine;

public class DeletePrefs : MonoBehaviour {

    public int numberCoins;

    public void DeleteAllPrefs()
    {
		// Keeps the size of gravity but makes its y component negative.
		Physics.gravity = new Vector3(Physics.gravity.x, - Mathf.Abs(Physics.gravity.y), Physics.gravity.z);
        PlayerPrefs.DeleteAll();
        Debug.Log("Player Prefs DELETED");
    }

    public void AddCoins()
    {
        int coins = PlayerPrefs.GetInt("ks_coins", 0);

        coins += numberCoins;

        PlayerPrefs.SetInt("ks_coins",coins);

        Debug.Log(numberCoins + " coins ADDED, total: "+coins);
    }
}
