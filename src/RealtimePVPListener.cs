using UnityEngine;


using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class RealtimePVPListener : RealTimeMultiplayerListener {

	/// <summary>
	/// Opponent counts exclude the local player, so a quick match has 2 to 4 players in total.
	/// </summary>
	const uint MIN_OPPONENTS = 1;
	const uint MAX_OPPONENTS = 3;
	const uint MATCH_VARIANT = 0;

	// Called to show progress (0-100) of room setup
	public void OnRoomSetupProgress(float percent)
	{
	
	}
	
	// Called when room has been created or joined. Participants are still in the process of
	// connecting (actually, they might be done connecting by the time this is invoked).
	public void OnRoomConnected(bool success)
	{
	
	}
	
	// Called when we have successfully left the room we were connected to.
	public void OnLeftRoom()
	{
	
	}
	
	// Called when a participant has left the room.
	public void OnParticipantLeft(Participant participant)
	{
	
	}
	
	// Called when peers successfully connected. Note that not all connected peers are part of
	// the game (e.g. they might be waiting/watching to join later).
	public void OnPeersConnected(string[] participantIds)
	{
		
	}
	
	// Called when peers have disconnected.
	public void OnPeersDisconnected(string[] participantIds)
	{
	
	}
	
	// Called when a real time message is received.
	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
	{
	
	}
	
	// Quick-match! This creates a game with one to three other people, on the
	// default match variant.
	public void CreateQuickGame()
	{
		// Passes itself as the listener, so room progress, connection and message callbacks arrive
		// at the methods above.
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MIN_OPPONENTS, MAX_OPPONENTS, MATCH_VARIANT, this);
	}

}
