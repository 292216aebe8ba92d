/*
 * Static helpers over Unity's Social API. They post leaderboard scores and unlock achievements by
 * id, and each report is skipped silently when the local user is not authenticated. They also open
 * the platform's leaderboard and achievement screens. The outcome of each report reaches only the
 * debug log, through the callbacks.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;


public class PlayServicesManager
{

	/// <summary>
	/// Leaderboard ids meant to be passed to SubmitScore.
	/// </summary>
	public const string LEADERBOARD_ID_MISSIONS = "YOUR_LEADERBOARD_ID_MISSIONS";

	public const string LEADERBOARD_ID_XP = "YOUR_LEADERBOARD_ID_XP";


	/// <summary>
	/// Achievement ids meant for UnlockAchievement; each kill, head-shot, untouchable or boss tier
	/// is a separate achievement.
	/// </summary>
	public const string ACHIEVEMENT_FIRST_KILL = "YOUR_ACHIEVEMENT_ID_FIRST_KILL";

	public const string ACHIEVEMENT_FIVE_KILL = "YOUR_ACHIEVEMENT_ID_FIVE_KILL";

	public const string ACHIEVEMENT_TEN_KILL = "YOUR_ACHIEVEMENT_ID_TEN_KILL";

	public const string ACHIEVEMENT_FIFTY_KILL = "YOUR_ACHIEVEMENT_ID_FIFTY_KILL";


	public const string A_HEAD_SHOT1 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT1"; //1 hs

	public const string A_HEAD_SHOT5 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT5";

	public const string A_HEAD_SHOT10 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT10";	

	public const string A_HEAD_SHOT50 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT50";

	public const string A_UNTOUCHABLE1 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE1";

	public const string A_UNTOUCHABLE5 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE5";

	public const string A_UNTOUCHABLE10 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE10";

	public const string A_UNTOUCHABLE50 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE50";


	public const string ACHIEVEMENT_FIRST_UPGRADE = "YOUR_ACHIEVEMENT_ID_FIRST_UPGRADE";

	public const string ACHIEVEMENT_BOUGHT_ALL_GUNS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_GUNS";


	public const string ACHIEVEMENT_FIRST_BOSSES = "YOUR_ACHIEVEMENT_ID_FIRST_BOSSES";

	public const string ACHIEVEMENT_TWO_BOSSES = "YOUR_ACHIEVEMENT_ID_TWO_BOSSES";

	public const string ACHIEVEMENT_FIVE_BOSSES = "YOUR_ACHIEVEMENT_ID_FIVE_BOSSES";

	public const string ACHIEVEMENT_TEN_BOSSES = "YOUR_ACHIEVEMENT_ID_TEN_BOSSES";

	public const string ACHIEVEMENT_TWENTY_BOSSES = "YOUR_ACHIEVEMENT_ID_TWENTY_BOSSES";


	/// <summary>
	/// Returns without reporting or retrying when the user is not signed in, so a score submitted
	/// during that time is dropped.
	/// </summary>
	public static void SubmitScore(int score, string leaderboardId) 
	{
		if (!Social.localUser.authenticated) 
		{
			return;
		}

		Social.ReportScore (score,leaderboardId,OnSubmitScore);
	}

	private static void OnSubmitScore(bool result) {
		Debug.Log ("GPGUI: OnSubmitScore: " + result);
	}

	public static void ShowLeaderboard(){ 
		// Unlike the report methods, this does not check authentication first.
		Social.ShowLeaderboardUI ();
	}


	public static void UnlockAchievement(string achievementId)
		{
		if (!Social.localUser.authenticated) 
		{
			return;
		}

		// Progress of 100.0 marks the achievement fully complete in a single report.
		Social.ReportProgress (achievementId, 100.0, OnUnlockAC);
		}


	public static void OnUnlockAC(bool result) {
		Debug.Log ("OnUnlockAC " + result);
	}


	public static void ShowAchievement(){ 
		Social.ShowAchievementsUI ();
	}

	}
