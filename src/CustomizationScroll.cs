using UnityEngine;

public class CustomizationScroll : MonoBehaviour {

	public OpenScroll iconManager;
	
	public bool selected;

	// Use this for initialization
	void Start () {
		
		// By default, although checked, the group should not be selected
		setGroupSelected(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnSelect()
	{
		Debug.Log("OnSelect is called...");
		
		// Flips this item's selection. The manager then decides whether the whole group stays
		// visible.
		selected = (selected) ? false : true;
	
		// Ask manager to verify if state of group changes
		setGroupSelected(iconManager.CheckGroup(selected));
		
	}
	
	/// <summary>
	/// Same as OnSelect, for calling from code without an NGUI event.
	/// </summary>
	public void SimulateOnSelect(){
		selected = (selected) ? false : true;
	
		// Ask manager to verify if state of group changes
		setGroupSelected(iconManager.CheckGroup(selected));
	}
	
	/// <summary>
	/// Disabling both the sprite and the collider hides the group and stops it receiving clicks.
	/// Missing components are skipped.
	/// </summary>
	public void setGroupSelected(bool value){
		
		if(gameObject.GetComponent<UISprite>()!=null){
			gameObject.GetComponent<UISprite>().enabled = value; 
		}
		
		if(gameObject.GetComponent<BoxCollider>()!=null){
			gameObject.GetComponent<BoxCollider>().enabled = value; 
		}
	}
	
	public void setSelected(bool value){
		selected = value;
	}
	
	public bool isSelected(){
		return selected;
	}
}
