using UnityEngine;

[System.Serializable]
public class BuildingScript : MonoBehaviour {
	// Use this for initialization
	public virtual void Start()
	{
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Trees that touch this trigger are deactivated, not destroyed, so they stay in the
		// Environment lists.
		if(other.gameObject.tag == "Tree") 
			other.gameObject.SetActive(false);
	
	}
	public virtual void Main(){}
}
