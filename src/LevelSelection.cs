/*
 * Shows the level map of fifteen buttons and marks the current one. On enable it slides the panel
 * in and maps the saved level number onto a slot from 1 to 15. It then disables every button
 * except the current one and parks the marker dot on it. The level button either opens the store
 * first or starts play through it, depending on the tutorial flag.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GameObject[] levels;
	public float tweenTime;
	private int currentLevel;
	public LevelCompleteFailScript LevelScript;
	public GameObject Dot;
	public TopBarScript topBar;
	public NewStoreScript store;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen");
		Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;
		Constants.prevScene = Constants.Android_Scene.MENU;
		if(Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY(this.gameObject, -270, tweenTime).setEase(LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY(this.gameObject, -270, tweenTime).setEase(LeanTweenType.easeOutBack);

		}
		currentLevel = PreferenceManager.getLevelNumber();
		// Levels repeat in blocks of fifteen: 17 becomes 2, and 30 becomes 0, which turns into 15
		// below, while 15 itself stays 15.
		currentLevel = currentLevel > 15 ? currentLevel % 15 : currentLevel;
		if (currentLevel == 0) {
			currentLevel = 15;
		}

		// With currentLevel in 1..15, % 16 leaves it unchanged, so slot currentLevel - 1 is the
		// playable one. Earlier slots get sprite 9 and stay disabled, and later ones are only
		// disabled.
		for (int i = 0; i < 15; i++) {
			if (i < currentLevel % 16 - 1) {
				levels[i].collider.enabled = false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(9);
			}
			else if (i == currentLevel % 16 - 1) {
				levels[i].collider.enabled = true;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(9);
				// The dot is reparented so it follows the button, then moved to local z -1.
				Dot.transform.parent = levels[i].transform;
				Dot.transform.position = levels[i].transform.position;
				LeanTween.moveLocalZ(Dot, -1, 0.2f);
				Dot.SetActive(true);
			}
			else if (i > currentLevel % 16 - 1) {
				levels[i].collider.enabled = false;
			}
		}
	}

	public void onBack() {
		this.gameObject.SetActive(false);
		// The back slide distance depends on whether the panel was opened from the main menu or
		// from the results screen.
		if(Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY(this.gameObject, 538.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY(this.gameObject, 270.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
		}
	}

	public void onLevelButton() {
		// When the tutorial flag is set the store opens first with a back button; otherwise the
		// store starts play directly.
		if (PreferenceManager.getGameTutorialShowin()) {
			Constants.StoreFromMenu = Constants.LevelSwitchFromMenu;
			topBar.btnBack.SetActive(true);
			store.gameObject.SetActive(true);
		}else{
			store.onPlayPressed();
		}

		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Level"+PreferenceManager.getLevelNumber().ToString());

	}
}
