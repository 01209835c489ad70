using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class Initialization : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// The configuration must be built before InitializeInstance. Activate then makes
		// PlayGamesPlatform the active Social platform.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
               .EnableSavedGames()
                // register a callback to handle game invitations received while the game is not running.
               .WithInvitationDelegate(InvitationDelegate)
                // register a callback for turn based match notifications so we can present a window taking the user to their it's turn.
               .WithMatchDelegate(MatchDelegate)
               .Build();
		
		PlayGamesPlatform.InitializeInstance(config);
		// recommended for debugging:
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();

	}
	
	void InvitationDelegate(Invitation inv, bool shouldAutoAccept)
	{
	
	
	}
	
	void MatchDelegate(TurnBasedMatch turnbased, bool shouldAutoLaunch)
	{

	
	}
}
