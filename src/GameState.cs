/*
 * A persistent startup object. It activates Google Play Games, requests a launch ad and analytics
 * events, and loads the Menus scene after 0.1 seconds while itself surviving the scene change.
 * Three seconds in, it tries to sign the player in. It also handles Escape or Space for each
 * current scene. On resume from the background, it shows a resume ad and, during gameplay, the
 * pause panel.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using GooglePlayGames;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
 
public class GameState : MonoBehaviour {

	const float INIT_TIME = 25f;

	/// <summary>
	/// After INIT_TIME, the first pause event of either kind only sets doneInit. shownOnce then
	/// alternates across resumes.
	/// </summary>
	protected bool doneInit = false, shownOnce = false;

	private HudScript hud;
	private GameObject Pause;
	
	void Awake () {

		//Play Services
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();

		AdManager.ShowPHContent("game_launch");
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("SplashStart");
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("SplashStart:LoadingStart");

		// Kept alive across scene loads, so this Update handles the back key in every later scene.
		DontDestroyOnLoad (gameObject);
		Input.multiTouchEnabled = true;
		StartCoroutine ("LoginPlayServices");
		Invoke ("loadGameplayScene", 0.1f);

		//Interstral
		AdManager.LoadMopubInterstitial ();
	}

	IEnumerator LoginPlayServices() {

		// Sign-in starts after 3 seconds. A successful callback records the login in
		// PreferenceManager and then loads achievements.
		yield return  new WaitForSeconds(3f);
		// authenticate user:
		if (!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					Debug.Log("Log In successfull with google play games");

					PreferenceManager.HasLogIn = true;
					//load achievements:
					Social.LoadAchievements(OnLoadAC);
				}
				else
					Debug.Log("Failed to sign in with Google Play Games.");
                return;
			});
		}

	}

	public void OnLoadAC(IAchievement[] achievements) {
		Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
	}

	void loadGameplayScene () {
		Application.LoadLevel ("Menus");
	}

	void OnApplicationPause(bool pauseStatus) {
		if (Time.realtimeSinceStartup < INIT_TIME) {
			return;
		}
		if (!doneInit) {
			doneInit = true;
		} else if (!pauseStatus) {
			// Resumes alternate. The first resume shows the ad and the pause panel, the second
			// only resets the flag, and the third shows them again.
			if (!shownOnce) {
				shownOnce = true;
				AdManager.ShowPHContent("game_resume");
				if (Constants.Current_Scene == Constants.Android_Scene.GAMEPLAY) {
					hud = Constants.getHud();
					Pause = hud.pausePanel;
					if (Pause != null && PreferenceManager.getGameTutorialShowin()) {
						hud.onBackPause();
						Pause.SetActive(true);
						Debug.Log("PauseName" + Pause.name);
					} else {
						Debug.Log("No Pause");
					}
				}
			} else {
				shownOnce = false;
			}
		}
	}

	void Update () {
		// Nothing happens while the player is moving or a scene is loading.
		if (Input.GetKeyUp (KeyCode.Escape)|| Input.GetKeyUp (KeyCode.Space)) {
            if (Constants.isPlayerMoving)
            {
                return;
            }
			if (Constants.Current_Scene == Constants.Android_Scene.LOADING) {
				return;
			}
			switch (Constants.Current_Scene) {
			case Constants.Android_Scene.SPLASH:
				break;
			case Constants.Android_Scene.MENU:
				Application.Quit ();
				break;
			// In the store, the key works only once the store tutorial has been shown. It closes
			// the store and goes to level select if the store was opened from the menu; otherwise
			// it notifies the HUD.
			case Constants.Android_Scene.STORE:
				if(PreferenceManager.getStoreTutorialShown()) {
					if(Constants.StoreFromMenu) {
						Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;
						Constants.getStore().gameObject.SetActive (false);
					} else {
						Constants.getHud().onStoreClosed();
						Constants.getStore().gameObject.SetActive (false);
					}
				}
				break;
			case Constants.Android_Scene.LOADING:
				break;
			case Constants.Android_Scene.GAMEPLAY:
                if (!Methods.isPaused() && PreferenceManager.getStoreTutorialShown()) {
					Methods.pauseGame ();
					Constants.getHud().onBackPause ();
				}
				break;
			case Constants.Android_Scene.LEVELFAILCOMPLETE:
				break;
			default:
					if(PreferenceManager.getStoreTutorialShown()){
						Application.LoadLevel ("Menus");
					}
				break;
			}
		 
		}
	}
}
