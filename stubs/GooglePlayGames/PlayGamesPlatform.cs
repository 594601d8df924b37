// A stand-in for the Google Play Games plugin: there is no sign-in service here, so it prints the
// leaderboard it would show.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Activate()
		{
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("Play Games leaderboard: " + leaderboardId); }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}
