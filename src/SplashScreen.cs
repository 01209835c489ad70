using UnityEngine;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LaunchMenu(){
		
		// The name must match a scene in the build settings exactly.
		Application.LoadLevel("Panda 1 - Main_menu");
       
	}
}
