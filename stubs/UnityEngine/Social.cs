// Stand-in for Unity's engine (UnityEngine, UnityEngine.SocialPlatforms): Social hands every call on to Social.Active, the sign-in platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadAchievements(Action<IAchievement[]> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}

	// The platform before any other is activated: its user never signs in and every call answers false.
	internal class NoPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser
		{
			get { return this; }
		}

		public bool authenticated
		{
			get { return false; }
		}

		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new IAchievement[0]);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			callback(false);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			callback(false);
		}

		public void ShowLeaderboardUI()
		{
		}

		public void ShowAchievementsUI()
		{
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active = new NoPlatform();

		public static ISocialPlatform Active
		{
			get { return active; }
			set { active = value; }
		}

		public static ILocalUser localUser
		{
			get { return active.localUser; }
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			active.LoadAchievements(callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowLeaderboardUI()
		{
			active.ShowLeaderboardUI();
		}

		public static void ShowAchievementsUI()
		{
			active.ShowAchievementsUI();
		}
	}
}
