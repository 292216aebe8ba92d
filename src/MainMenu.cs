/*
 * Runs the main menu. On start it resets play flags, logs analytics and, if the player signed in
 * before, tries a silent sign-in with the social platform. Each time the menu is enabled it waits
 * for the menu ad before showing it. Buttons open level select, the store, leaderboards and
 * achievements. A successful sign-in by either route saves the login flag, loads achievements and
 * hides the sign-in button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms; // for "IAchievement"

public class MainMenu : MonoBehaviour {

	public GameObject StorePrefab, SigIn_Btn, LevelSelectScreen;
	public TopBarScript Bar;
	public GameObject tk2dCam;
	public GameObject waitingBG;
    // Use this for initialization
    void Start () 
	{
		Constants.isZoom = false;
		Constants.isKillShot = false;
		tk2dCam.SetActive(true);
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd");
		Constants.fromLevelComplete = false;
		Constants.isBoss = false;
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		AdManager.ShowPHContent("main_menu");

		if (PreferenceManager.HasLogIn) {
			Social.localUser.Authenticate(OnAuthCB); // tries to login silently
		}

		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen");
		Debug.Log("Inside Alex Edit");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void hideTapdaqAd()
	{
		FindObjectOfType<TapdaqManager>().GetComponent<TapdaqManager>().HideMainMenuAd();
	}

	void showTapdaqAd() 
	{
		FindObjectOfType<TapdaqManager>().GetComponent<TapdaqManager>().showMainMenu();
	}

	/// <summary>
	/// Polls once per second for at most seven seconds, stopping early when the ad is loaded or no
	/// ad is available. Afterwards it hides the waiting background and shows the ad either way.
	/// </summary>
	IEnumerator CheckAdLoad()
	{
		int i = 0;
		while(!FindObjectOfType<TapdaqManager>().getIsMainMenuAdLoaded() && i < 7 && FindObjectOfType<TapdaqManager>().isAdAvailable)
		{
			yield return new WaitForSeconds(1.0f);
			i++;
		}

		waitingBG.SetActive(false);
		showTapdaqAd();
	}

	public void OnPlayButtonPressed() {
		hideTapdaqAd();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu");
		Bar.btnBack.SetActive(true);
		// Tells level select it was opened from the menu, which sets how far its back button
		// slides it.
		Constants.LevelSwitchFromMenu = true;
		LevelSelectScreen.gameObject.SetActive(true);
	}

	public void OnStoreButtonPressed() {
		Constants.StoreFromMenu = true;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		StorePrefab.SetActive(true);
	}

	public void OnLoginPressed() {
		// Saving HasLogIn on success lets later starts try the silent sign-in in Start.
		Social.localUser.Authenticate((bool success) => 
		                        {
			if (success){
				Debug.Log("Log In successfull with google play games");
				PreferenceManager.HasLogIn = true;
				Social.LoadAchievements (OnLoadAC);
				SigIn_Btn.SetActive(false);
			} else 
				Debug.Log("Failed to sign in with Google Play Games.");    
		});
	}

	public void OnLeaderBoardPressed() {
		PlayServicesManager.ShowLeaderboard ();
	}

	public void OnAchievementsPressed() {
		PlayServicesManager.ShowAchievement ();
	}

	// Google Play Games
	void OnAuthCB(bool result) {
		Debug.Log("GPGUI: Got Login Response: "+result);
		if (result) {
			
			PreferenceManager.HasLogIn = true;
			Social.LoadAchievements (OnLoadAC);
			SigIn_Btn.SetActive(false);
		}
	}

	public void OnLoadAC(IAchievement[] achievements)
	{
		Debug.Log("GPGUI: Loaded Achievements: "+achievements.Length);
	}

	void OnEnable() {
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		StartCoroutine(CheckAdLoad());
	}
}
