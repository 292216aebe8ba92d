// Stand-in for the Google Play Games plugin (namespace GooglePlayGames): once activated it is Social's platform; a local player signs in, and scores, progress and the two screens answer and log what they got.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;

		PlayGamesLocalUser user = new PlayGamesLocalUser();

		// Called once at each start of the game: no one is signed in yet.
		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			Debug.Log("PlayGamesPlatform activated");
			return platform;
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			Debug.Log("PlayGames: LoadAchievements");
			callback(new IAchievement[0]);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("PlayGames: ReportScore " + score + " to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("PlayGames: ReportProgress " + achievementID + " " + progress);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("PlayGames: ShowLeaderboardUI");
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("PlayGames: ShowAchievementsUI");
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		bool signedIn;

		public bool authenticated
		{
			get { return signedIn; }
		}

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("PlayGames: local player signed in");
			callback(true);
		}
	}
}
