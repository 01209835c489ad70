// Stand-in for the Google Play Games plugin (GooglePlayGames, .BasicApi, .BasicApi.Multiplayer; a
// service, not rebuilt): calls are logged and do nothing else.
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Participant
	{
	}

	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}

	public interface RealTimeMultiplayerListener
	{
		void OnRoomSetupProgress(float percent);
		void OnRoomConnected(bool success);
		void OnLeftRoom();
		void OnParticipantLeft(Participant participant);
		void OnPeersConnected(string[] participantIds);
		void OnPeersDisconnected(string[] participantIds);
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class RealTimeMultiplayerClient
	{
		/// <summary>
		/// In this stub this only logs and never calls the listener, unlike the plugin, which
		/// starts matchmaking and reports its progress through OnRoomSetupProgress and
		/// OnRoomConnected.
		/// </summary>
		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			Debug.Log("PlayGames RealTime.CreateQuickGame " + minOpponents + "-" + maxOpponents + " variant " + variant);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);

	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				Debug.Log("PlayGamesClientConfiguration.Builder.EnableSavedGames");
				return this;
			}

			public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
			{
				Debug.Log("PlayGamesClientConfiguration.Builder.WithInvitationDelegate");
				return this;
			}

			public Builder WithMatchDelegate(MatchDelegate matchDelegate)
			{
				Debug.Log("PlayGamesClientConfiguration.Builder.WithMatchDelegate");
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				Debug.Log("PlayGamesClientConfiguration.Builder.Build");
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public RealTimeMultiplayerClient RealTime { get; } = new RealTimeMultiplayerClient();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Debug.Log("PlayGamesPlatform.InitializeInstance");
		}

		/// <summary>
		/// In this stub this only logs and returns Instance, unlike the plugin, which also makes it
		/// Social.Active.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			Debug.Log("PlayGamesPlatform.Activate");
			return Instance;
		}
	}
}
