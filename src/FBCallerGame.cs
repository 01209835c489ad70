/*
 * Runs the game-scene Facebook actions: sharing a score to the feed, posting the local best score
 * and fetching the app leaderboard. Each public entry point acts at once when a session exists.
 * Otherwise it logs in with a callback that runs the same action after a successful login. Posting
 * takes two steps: the player's stored score is read first, and ShouldPostScore uses it to decide
 * whether the PlayerPrefs best is posted. Leaderboard results go to the LeaderboardController on
 * the object tagged in the scene.
 */
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

public class FBCallerGame : FBCaller {

	public LeaderboardController leaderboard;
    
    private bool updateScoreRequest;
    private bool getLeaderboardRequest;

    public bool enabled = true;

	protected virtual void Awake(){
        base.Awake();
	}
	
	public override void Initialize()
	{
       // SDK initialization is skipped when a session is already active, so SetInit is not called
       // in that case.
       if(!FB.IsLoggedIn)
           FB.Init(SetInit, OnHideUnity, null);
	}
	
	protected override void SetInit()
	{
        base.SetInit();
	}
	

	public override void LoginFB(CallType type)
	{
		// Each case starts a login only when no session exists, and the chosen callback decides
		// what runs afterwards. InviteFriends has no case here and falls through to a plain login.
		switch (type)
        {
            case CallType.Login:
                if (!FB.IsLoggedIn)
                    FB.Login("public_profile,user_friends,email,publish_actions", LoginCallback);
                break;
            case CallType.Leaderboard:
                if (!FB.IsLoggedIn)
                    FB.Login("public_profile,user_friends,email,publish_actions", LoginLeaderboardCallback);
                break;
            case CallType.Share:
                if (!FB.IsLoggedIn)
                    FB.Login("public_profile,user_friends,email,publish_actions", LoginShareCallback);
                break;
            default:
                if (!FB.IsLoggedIn)
                    FB.Login("public_profile,user_friends,email,publish_actions", LoginCallback);
                break;
        }
	}
	
	protected void LoginLeaderboardCallback(FBResult result)
	{
		// The base callback runs first, so the login flag and user id are stored before the
		// leaderboard is requested.
		LoginCallback(result);
		if (FB.IsLoggedIn)
            GetLeaderboardAction();
	}

    protected void LoginShareCallback(FBResult result)
    {
        LoginCallback(result);
        if (FB.IsLoggedIn)
            ShareAction();
    }

    

	
	public void ShareScore()
	{
        CallType type = CallType.Share;
		if (FB.IsLoggedIn)
			ShareAction();
		else
			LoginFB(type);
	}

    /// <summary>
    /// Does nothing when logged out; unlike the other entry points, it never prompts a login.
    /// </summary>
    public void UpdateFBScore()
    {
        if (FB.IsLoggedIn)
            UpdateScoreAction();
    }


	public void GetLeaderboard()
	{		
        CallType type = CallType.Leaderboard;
		if (FB.IsLoggedIn)
			GetLeaderboardAction();
		else
			LoginFB(type);
	}
	

	private void GetLeaderboardAction()
	{
        getLeaderboardRequest = true;
        // Refreshes the player's own score first, then requests the app-wide scores; the two
        // requests are sent back to back and their callbacks run independently.
        UpdateScoreAction();
        FB.API("/" + FB.AppId + "/scores?fields=score", HttpMethod.GET, LeaderboardCallback);
	}

    private void UpdateScoreAction()
    {
        updateScoreRequest = true;
        FB.API("/" + FB.UserId + "/scores?fields=score", HttpMethod.GET, PlayerScoreCallback);
    }
	
    private void PlayerScoreCallback(FBResult response)
    {
        Dictionary<string, string> scoreData = new Dictionary<string, string>();
        // A default of 10 is used when no local best is stored. Example: with 12 on the server and
        // 15 locally, 15 is posted; with 20 on the server, 20 stays.
        float localScore = PlayerPrefs.GetFloat("ks_score_1", 10);
        bool updatePossible = ShouldPostScore(response, localScore);

        DebugGUI("\nONLY ONE PLAYER: Resultado del GET: " + response.Text);
        DebugGUI("\nMax Score Local:" + localScore.ToString() + "\nupdatePossible:" + updatePossible.ToString() + "\n");

        if (updatePossible)
        {
            scoreData.Add("score", localScore.ToString());
            FB.API("/" + FB.UserId + "/scores", HttpMethod.POST, ScoreUpdateCallback, scoreData);
            Util.Log("Score Updated!: " + localScore);
        }
        else
        {
            Util.Log("FB score is higher!");
        }
    }
    
	
	private void DebugGUI(string text)
	{
		if (DebugLabel != null)
			DebugLabel.text += text;
	}
	

    private void ShareAction()
    {
        // Needs a LabelManager on this same object; its lType chooses the string file that the
        // keys below are read from.
        LabelManager labelManager = this.gameObject.GetComponent<LabelManager>();

        string consoleLog = string.Empty;
        string selectedMap = PlayerPrefs.GetString("ks_itemselected_Map", Constant.DEFAULT_MAP);
        string mapName = labelManager.GetLabel("ks_"+selectedMap);
        // The picture URL is the configured base plus the selected map key and ".png", so each map
        // needs its own image at that path.
        string urlPic = labelManager.GetLabel("game_url_picture") + selectedMap + ".png";

        FB.Feed(
			string.Empty,
			labelManager.GetLabel("game_url"),
			labelManager.GetLabel("game_name"),
			"studio.example",
			labelManager.GetLabel("fb_score_challenge") + " " + StateManagerJS.score + "m " + mapName  +". Sample Studio - Evolving ideas...",
			urlPic,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			null,
			(FBResult result) => {
				consoleLog = "feeed calleed";
			}   
		);
    }
	
	private void LeaderboardCallback(FBResult response)
	{
        // The controller is looked up by tag on every response, so an object tagged Leaderboard
        // with a LeaderboardController must exist when the reply arrives.
        leaderboard = GameObject.FindGameObjectWithTag("Leaderboard").GetComponent<LeaderboardController>();
        DebugGUI("\nALL FRIENDS LEADERBOARD CALLED: \nResultado del GET: " + response.Text);
        StartCoroutine(leaderboard.RemoteInfoLoaded(response));
    }
		
    private void ScoreUpdateCallback(FBResult result)
    {
        DebugGUI("\nResultado del POST: " + result.Text);
    }
	
    public bool ShouldPostScore(FBResult response, float localScore)
    {
        DebugGUI("\nResultado del GET IND:" + response.Text);
        string jsonString = response.Text;

        // An error or a text that is not a JSON object leaves dict null, which counts as no data.
        Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

        object dataStore;
        List<object> dataList = new List<object>();
        List<string> nameList = new List<string>();
        List<int> scoreList = new List<int>();

        // Decision rules: an unparsable reply or one with no "data" key gives false, an empty list
        // gives true because nothing is stored yet, and otherwise only the first entry is
        // compared.
        if (dict != null && dict.TryGetValue("data", out dataStore))
        {
            dataList = (List<object>)dataStore;
            DebugGUI("\nNum de info dentro de data: " + dataList.Count);
            if (dataList.Count > 0)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    Dictionary<string, object> entry = (Dictionary<string, object>)dataList[i];
                    // The score is parsed as a float from its string form. Example: data
                    // [{"score": 20}] with localScore 15 gives 20 >= 15, so the result is false.
                    float playerScore = float.Parse(entry["score"].ToString());
                    DebugGUI("\nValor de score:" + entry["score"].ToString());
                    //If the server has a bigger or equal score than the local one, then don't update.
                    if (playerScore >= localScore)
                        return false;
                    else
                        return true;

                }
            }
            else
            {
                DebugGUI("\nEXIT TRUE");
                return true;
            }
        }

        DebugGUI("\nEXIT FALSE");
        return false;
    }


}
