using UnityEngine;

[System.Serializable]
public class NGUIHandler : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	/// <summary>
	/// Relies on a "LoginFB" receiver on the main camera; SendMessage logs an error if no component
	/// there handles it.
	/// </summary>
	public virtual void CallFacebook() {
		Debug.Log("Calling FB!");
		Camera.main.SendMessage("LoginFB");
	}
	
	public virtual void Main() {}
}
