/*
 * Holds an item's category, name and unlocked and selected flags, set in the inspector and read
 * through getters.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour {
	
	/// <summary>
	/// The categories carry explicit values from 0 to 4.
	/// </summary>
	public enum ItemType { Map = 0, Moto = 1, Head = 2, Hands = 3, Body  = 4};

	public ItemInfo.ItemType itemType;
	
	public string itemName;
	
	public bool unlock;
	public bool select;

	// Use this for initialization
	void Start () {
	
	}
	
	public ItemInfo.ItemType getItemType(){
		return itemType;
	}
	
	public string getItemName(){
		return itemName;
	}
	
	public bool isUnlocked(){
		return unlock;
	}
	
	public bool isSelected(){
		return select;
	}

}
