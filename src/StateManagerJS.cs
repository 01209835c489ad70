/*
 * Keeps one manager across scene loads, along with the static per-run counters that
 * ChallengesValidations reads. Awake forces gravity downward, loads the tutorial flag and destroys
 * any second copy; the kept copy sets frame and vsync options and is marked DontDestroyOnLoad.
 * Update forwards the Escape key to active objects tagged Home.
 */
using UnityEngine;

[System.Serializable]
public class StateManagerJS : MonoBehaviour {

	public static int score;
	public static int rubCounts;
	public static int coins;
	static int coinsLost;
	public static float maxTimeWithoutCoins;
	public static int totalCoinsLaunched;
	public static int totalObstaclesEvaded;
	public static int totalFlashesLaunched;
	public static int picturesTaken;
	public static int picturesLost;
	public static int lifesBought;
	public static int boostsLaunched;
	public static int turnsCounter;
	public static float spinDegreesCounter;
	public static float secondsInWrongRoad;
	public static int friendsInvited;
	public static string motorcycleSelected;
	public static string mapSelected;
	public GameObject[] homeButtons;// of GameObjects
	
	//Tutorial
	public bool tutorialLaunched;
	public static StateManagerJS instance;
	static int targetFrameRate = 30;

	
	public virtual void Awake(){
		
		Vector3 gravedadVect;
		
		//Gravity = -9.8f y
		gravedadVect = Physics.gravity;
		// Flips only the sign: a gravity y of 9.8 becomes -9.8, and -9.8 stays.
		gravedadVect.y = -Mathf.Abs(Physics.gravity.y);
		Physics.gravity = gravedadVect;
		

		tutorialLaunched = PlayerPrefs.GetInt("ks_tutorial", Constant.FALSE) == Constant.TRUE;

		
		// A second copy is destroyed before it can replace instance. The kept copy writes
		// ks_controls_visible back, using the default when the key is absent, so the key exists
		// unless the tutorial is done.
		if(instance != null && instance != this){
			Destroy(this.gameObject);
			return;
		}
		else{
			//The default configuration is for the tutorial controls
			if(!tutorialLaunched)
				PlayerPrefs.SetInt("ks_controls_visible", PlayerPrefs.GetInt("ks_controls_visible", Constant.DEFAULT_CONTROLS_VISIBLE));
			instance=this;
			// vSyncCount 0 lets targetFrameRate, 30 here, take effect.
			QualitySettings.vSyncCount = 0;
			Application.runInBackground = true;
			Application.targetFrameRate = targetFrameRate;
			StartCoroutine("FillInstance");
			
			DontDestroyOnLoad(this.gameObject);
		}
	}
	
	public virtual void Update(){
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			homeButtons = GameObject.FindGameObjectsWithTag("Home");
			for(int i = 0, l = homeButtons.Length; i<l; i++)
				if(homeButtons[i].activeInHierarchy) homeButtons[i].SendMessage("Initialize");
			
		}
			
	}
	public virtual void FillInstance()
	{
	}
	
	public virtual void TutorialEnded(){
		PlayerPrefs.SetInt("ks_tutorial", Constant.TRUE);
		tutorialLaunched = true;
	}
	
	public static int GetCoinsLost(){
		// Derived on every call: 50 launched and 35 collected give 15.
		coinsLost = totalCoinsLaunched - coins;
		return coinsLost;
	}
	
	public static int GetPicturesLost(){
		picturesLost = totalFlashesLaunched - picturesTaken;
		return picturesLost;
	}
	
	public static void PrintValues(){
	}
}
