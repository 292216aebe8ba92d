/*
 * Runs the end-of-level screen for both wins and losses. On enable it stops enemy audio, records
 * XP, achievements and rewards, and fills in the level, score and headshot figures. It then clears
 * the per-level counters held in Constants. Win or loss is read from Constants.isGameOver, which
 * picks the sound, the buttons, the analytics event and whether coins are paid. A chain of
 * real-time tweens reveals the stats one after another, each step started from the previous
 * tween's completion callback. The retry, home and level-select buttons reset shared state or open
 * a panel after a two second Invoke, while continuing raises OnContinuePressed and hides the
 * screen.
 */
using UnityEngine;
using System.Collections;
using P31RestKit;
using Newtonsoft.Json;

public class LevelCompleteFailScript : MonoBehaviour {
	public AnimateTweenUsingPositionArray WinFailInnerScreen;
	public RateUsScript rateUs;
	public HudScript hud;
	public PlayerScript player;
	public AudioSource failSound;
	public AudioSource completeSound;

	private EnemySpawnManager spawnManager;

	public TextMesh CashText;
	public TextMesh CoinsText;
	public TextMesh PlayerHealthText;
	public GameObject WinText;
	public GameObject FailText;
	public GameObject btnRetry;
	public GameObject btnContinue;

	private Constants.Medals MEDAL;

	/// <summary>
	/// Index into DestroyText and DestroySections, advanced by animDone and reset to 0 on each
	/// enable.
	/// </summary>
	private int counter = 0;
	public tk2dCamera CameraLevelWinFail;
	public GameObject medalParent;

	public GameObject LevelSelectionPanel;
	public GameObject OtherRoot;
	public GameObject[] DestroySections;
	public GameObject[] DestroyText;
	public tk2dSpriteAnimator WinAnimation;
	public GameObject MissionCount;
	public GameObject HeadshotCount;
	public GameObject ScoreCount;
	public GameObject CoinImage;
	public GameObject CashImage;
	public GameObject CoinValueText;
	public GameObject CashValueText;

	public GameObject StatsPanel;
	public GameObject RewardsPanel;
	public TextMesh txtLevel;
	public TextMesh txtHeadshots;
	public TextMesh txtScore;
	public GameObject VictoryText;

	/// <summary>
	/// Raised by OnNext only when it has subscribers; LevelSwitchHandler listens to it to restart
	/// the player in the same scene.
	/// </summary>
	public static event System.Action OnContinuePressed;

	public GameObject levelUpScreen;
	public TextMesh txtLevelCount;
	private int Cash = 200;
	private int Coins = 3;
	private int PlayerHealth = 100;
	private int EnemyScore = 20;
	private int TankScore = 3;
	private int HelicopterScore = 2;

	public float tweenTime = 0.5f;
	public float CountsAnimDuration = 0.2f;
	public float ObjectsAnimDuration = 0.2f;

	TopBarScript bar;

	private bool isLevelUp;

	private bool IslevelFail = true;

	void Start () {
	}

	/// <summary>
	/// Order matters here: the score, XP and headshot values read Constants.totalEnemies and
	/// HeadShots before they are cleared below, and setValues reads killBonus before it is zeroed.
	/// </summary>
	void OnEnable(){
		// Zoom is left through the control script first, so the view is back to normal before the
		// flag is cleared.
		if (Constants.isZoom){
			player.controlScript.ToggleZoom();
		}
		Constants.isZoom = false;
		hud.aim.SetActive (false);
		Constants.fromLevelComplete = true;
		hud.gameObject.SetActive(false);
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		stopAllEnemySounds ();
		counter = 0;
		animateStats();

		//send untouchability
		checkUntouchable();

		// Kills are total enemies minus those still alive, so 12 spawned with 4 left credits 8
		// kills.
		STATCONSTANTS.calculateAndSaveXp( Constants.totalEnemies-LMC.g_enemyUnitsRemaining,0);
		// Reports whether the saved XP crossed into a new level, which decides below whether the
		// level-up screen opens.
		isLevelUp = STATCONSTANTS.updateXpLevel();
		checkUnlockedGuns();
		bar = GameObject.Find("TopBar").GetComponent<TopBarScript>();
		bar.updateBars();
		// A win has already advanced the level number, so the one just played is the stored number
		// minus one; a loss leaves it as it was.
		txtLevel.text = (PreferenceManager.getLevelNumber() - (Constants.isGameOver ? 0 : 1)).ToString();
		txtScore.text = getScore().ToString();
		txtHeadshots.text = Constants.HeadShots.ToString();
		Constants.totalEnemies = 0;	
		Constants.totalSpawn = 0;
		Constants.HeadShots = 0;
		Constants.isKillShot = false;
		setValues();
		Constants.killBonus = 0;
		Debug.Log("Has rated us: "+PreferenceManager.HasRatedUs);
		if (!PreferenceManager.HasRatedUs) {
			Constants.RATEUS_COUNTER++;
			// The prompt appears on every SHOW_RATEUS_VALUE-th visit to this screen (with 3, on
			// the 3rd, 6th and 9th visits) until the player has rated.
			if (Constants.RATEUS_COUNTER % Constants.SHOW_RATEUS_VALUE == 0) {
				rateUs.gameObject.SetActive(true);
			}
		}

		if (isLevelUp) {
			levelUpScreen.SetActive(true);
			int newLevel = PreferenceManager.getXpLevel();
			Methods.AnimateTextRealTime(this, txtLevelCount, 0, newLevel, 0.2f);
			txtLevelCount.text = newLevel.ToString();
		}
	}

	/// <summary>
	/// Thresholds are fractions of the ideal time, which is total enemies times TIME_PER_KILL,
	/// rounded up. With an ideal of 25 s, gold needs at most 13 s and silver at most 20 s; anything
	/// slower is bronze, and a time equal to a threshold still earns that medal.
	/// </summary>
	Constants.Medals calculateMedals(float levelTime){
		float idealTime = Constants.totalEnemies * Constants.TIME_PER_KILL;
		float goldTime = Mathf.Ceil(idealTime * 0.5f);
		float silverTime = Mathf.Ceil(idealTime * 0.8f);

		if(levelTime <= goldTime){
			return Constants.Medals.GOLD;
		}else if(levelTime <= silverTime){
			return Constants.Medals.SILVER;
		}else{
			return Constants.Medals.BRONZE;
		}
	}


	/// <summary>
	/// Only a level finished without being hit counts toward the streak. The stored count is
	/// raised, then read back, and an achievement unlocks only when the count lands exactly on 1,
	/// 5, 10 or 50.
	/// </summary>
	void checkUntouchable(){
		if (!Constants.isGotHit) {
			PreferenceManager.upgradeUntouchable(1);
			int untouchable = PreferenceManager.getUntouchable();

			Debug.Log ("===================Untouchable=================" + untouchable);
			switch (untouchable) {
			case 1:
				PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_UNTOUCHABLE_1");
				break;
			case 5:
				PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_UNTOUCHABLE_5");
				break;
			case 10:
				PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_UNTOUCHABLE_10");
				break;
			case 50:
				PlayServicesManager.UnlockAchievement ("ACHIEVEMENT_ID_UNTOUCHABLE_50");
				break;
			}
		}
	}

	void checkUnlockedGuns(){
		int xp = PreferenceManager.getXpLevel();
		for (int i=1; i<4; i++) {
			if (xp >= STATCONSTANTS.GunUnlockXp[i]) {
			}
		}
	}

	/// <summary>
	/// Fifty points per enemy killed, so 12 total with 4 remaining gives 400; this must run before
	/// totalEnemies is reset.
	/// </summary>
	int getScore(){
		Debug.Log("Total : " +Constants.totalEnemies);
		Debug.Log("Remaining : " +LMC.g_enemyUnitsRemaining);

		int score = (Constants.totalEnemies - LMC.g_enemyUnitsRemaining) * 50;
		return score;
	}

	/// <summary>
	/// Start of the reveal chain: the panel slides to -65, then MissionCountAnim starts the
	/// per-stat pulses.
	/// </summary>
	void animateStats(){
		LeanTween.moveLocalY(OtherRoot, -65, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(MissionCountAnim);
	}

	/// <summary>
	/// On a win the victory banner also slides in and plays the win animation when it arrives; the
	/// stat pulses start either way.
	/// </summary>
	void MissionCountAnim(){
		if(!Constants.isGameOver)
			LeanTween.moveLocalY(VictoryText, -37, 0.7f).setUseEstimatedTime(true).setOnComplete(PlayWinAnimation);
		StartCoroutine(StatAnimate());

    }

	/// <summary>
	/// Stats pulse in a fixed chain: mission, headshots, score, then coin and cash, each step
	/// starting from the previous one's completion. The first waits 0.5 s of real time, as the
	/// tweens run while the game is paused by time scale.
	/// </summary>
	IEnumerator StatAnimate(){
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + 0.5f)
			yield return null;

		// Each stat doubles in size and shrinks back, and only the shrink's completion starts the
		// next item: headshots, then score.
		LeanTween.scale(MissionCount, Vector3.one * 2, CountsAnimDuration).setOnComplete(() => {
		    LeanTween.scale(MissionCount, Vector3.one, CountsAnimDuration).setOnComplete(HeadshotCountAnim).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}
		
	void PlayWinAnimation(){
		WinAnimation.Play();
	}

	void HeadshotCountAnim(){
		LeanTween.scale(HeadshotCount, Vector3.one * 2, CountsAnimDuration).setOnComplete(() => {
			LeanTween.scale(HeadshotCount, Vector3.one, CountsAnimDuration).setOnComplete(ScoreCountAnim).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}

	void ScoreCountAnim(){
		LeanTween.scale(ScoreCount, Vector3.one * 2, CountsAnimDuration).setOnComplete(() => {
			LeanTween.scale(ScoreCount, Vector3.one, CountsAnimDuration).setOnComplete(CoinAnim).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}

	/// <summary>
	/// Last link in the chain, where the image and its value text pulse together and nothing
	/// follows.
	/// </summary>
	void CashAnim(){
		LeanTween.scale(CashImage, Vector3.one * 2, ObjectsAnimDuration).setOnComplete(() => {
			LeanTween.scale(CashImage, Vector3.one, ObjectsAnimDuration).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);

		LeanTween.scale(CashValueText, Vector3.one * 2, ObjectsAnimDuration).setOnComplete(() => {
			LeanTween.scale(CashValueText, Vector3.one, ObjectsAnimDuration).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}

	/// <summary>
	/// The coin pulse hands off to CashAnim once the image has shrunk back.
	/// </summary>
	void CoinAnim(){
		LeanTween.scale(CoinImage, Vector3.one * 2, ObjectsAnimDuration).setOnComplete(() => {
			LeanTween.scale(CoinImage, Vector3.one, ObjectsAnimDuration).setUseEstimatedTime(true).setOnComplete(CashAnim).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}

	/// <summary>
	/// Each call reveals the next destroyed-section label and scales its section to full size. It
	/// must not be called more times than DestroyText and DestroySections have entries, since
	/// counter only resets in OnEnable.
	/// </summary>
	void animDone(){
		DestroyText[counter].SetActive(true);
		LeanTween.scale(DestroySections[counter].gameObject, new Vector3(1, 1, 1), 0.1f).setUseEstimatedTime(true);
		counter++;
	}

	void showAdds(){
		Debug.Log("****************AdmobMopubPlayHaven-LevelWinFail");
	}

	/// <summary>
	/// Cash is the kill bonus plus stage completion cash, the latter only on a win. Coins come from
	/// the stage bonus for the remaining health and are forced to 0 on a loss. Both are added to
	/// the saved balances at the end, so a loss still pays the kill bonus.
	/// </summary>
	void setValues(){
		float playerHealth = player.getHealth();
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();

		int Cash = Constants.killBonus + (Constants.isGameOver ? 0 : spawnManager.getLevelManager().calculateStageCompletionCash());
		int Coins = spawnManager.getLevelManager().calculateStagebonus(playerHealth);

		CashText.text = Cash.ToString();
		CoinsText.text = Coins.ToString();
		if (playerHealth < 0) {
			playerHealth = 0;
		}
		Debug.Log("ConstantGameOver=="+Constants.isGameOver);
		if(Constants.isGameOver) {
			Constants.isGameLost = true;
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + (PreferenceManager.getLevelNumber() - 1).ToString() + ":Fail");

			Methods.playSound (failSound);
			Coins = 0;
			WinText.gameObject.SetActive (false);
			btnRetry.SetActive (true);
			btnContinue.SetActive (false);
			FailText.SetActive (true);
			WinText.gameObject.SetActive(false);

			CoinsText.text = Coins.ToString();
		}

		else {
			Constants.isGameLost = false;

			//weapon trial stuff
			if (Constants.isWeaponTryOut) {
				Constants.isWeaponTryOut = false;
				PreferenceManager.setSelectedGun (Constants.PrevWeaponId);
				PreferenceManager.CurrentWeaponTryout ++;
			}

			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + (PreferenceManager.getLevelNumber() - 1).ToString() + ":Success");
			Methods.playSound (completeSound);
			// The submitted score is the saved level number, which after a win has already been
			// advanced by LevelSwitchHandler.
			PlayServicesManager.SubmitScore (PreferenceManager.getLevelNumber(), "LEADERBOARD_ID_LEVEL");
			WinText.gameObject.SetActive (true);
			FailText.gameObject.SetActive (false);
			btnRetry.SetActive (false);
			btnContinue.SetActive (true);
		}
		PreferenceManager.incrementPlayerCoins(Coins);
		PreferenceManager.incrementPlayerCash(Cash);
	}

	/// <summary>
	/// Without energy the player is sent to the menu scene and none of the reset below happens.
	/// Otherwise one level's energy is spent, level state is reset and the loading scene loads two
	/// seconds later.
	/// </summary>
	public void OnRetry() {
		Debug.Log("*******************Full Screen Banner");

		LeanTween.scale(CoinValueText, Vector3.one * 2, ObjectsAnimDuration).setOnComplete(() => {
			LeanTween.scale(CoinValueText, Vector3.one, ObjectsAnimDuration).setUseEstimatedTime(true).setOnComplete(showAdds);
		}).setUseEstimatedTime(true);

		if (!EnergyHandler.Instance.isEnergyAvailable()) {
			Debug.Log("Not Enough Energy");
			Constants.Current_Scene = Constants.Android_Scene.MENU;
			Application.LoadLevel("Menus");
			return;
		} else {
			EnergyHandler.Instance.consumeEnergyForLevel();
		}

		LeanTween.moveLocalY(VictoryText, 120, 0.1f).setUseEstimatedTime(true);
		LeanTween.moveY(medalParent, 240, 0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Constants.reset();
		Methods.resumeGame();
		Methods.stopSound(failSound);
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		AdManager.ShowMopubInterstitial();
		Invoke("loadLoadingScene", 2);
	}

	private void loadLoadingScene() {
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// Works like retry but skips the energy check, and it clears fromLevelComplete so the menu is
	/// not treated as reached from this screen.
	/// </summary>
	public void OnHome() {
		Debug.Log("*******************Full Screen Banner");

		LeanTween.scale(CoinValueText, Vector3.one * 2, ObjectsAnimDuration).setOnComplete(() => {
			LeanTween.scale(CoinValueText, Vector3.one, ObjectsAnimDuration).setUseEstimatedTime(true).setOnComplete(showAdds);
		}).setUseEstimatedTime(true);

		LeanTween.moveY(medalParent, 240, 0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Constants.reset();
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Constants.fromLevelComplete = false;
		AdManager.ShowMopubInterstitial();
		Invoke("loadMainMenu", 2);
	}

	private void loadMainMenu() {
		Application.LoadLevel("Menus");
	}

	public void onLevelSelection(){
		AdManager.ShowMopubInterstitial();
		Invoke("loadLevelScreen", 2);
	}

	/// <summary>
	/// Setting LevelSwitchFromMenu to false tells the level selection panel it was opened from
	/// here, which changes how far its back button slides it.
	/// </summary>
	private void loadLevelScreen() {
		bar.gameObject.SetActive(true);
		LeanTween.moveLocalY(VictoryText, 150, 0.1f).setUseEstimatedTime(true);
		Constants.LevelSwitchFromMenu = false;
		LevelSelectionPanel.SetActive(true);
		Methods.stopSound(completeSound);
		OtherRoot.SetActive(false);
	}

	/// <summary>
	/// Continues in the same scene: the HUD returns, subscribers restart the player, and the screen
	/// deactivates itself, so the next enable runs the whole results sequence again.
	/// </summary>
	public void OnNext() {
		AdManager.ShowMopubInterstitial();
		Debug.Log("*******************Full Screen Banner");
		
		LeanTween.scale(CoinValueText, Vector3.one * 2, ObjectsAnimDuration).setOnComplete(() => {
			LeanTween.scale(CoinValueText, Vector3.one, ObjectsAnimDuration).setUseEstimatedTime(true).setOnComplete(showAdds);
		}).setUseEstimatedTime(true);

		LeanTween.moveY(medalParent, 240, 0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		hud.gameObject.SetActive(true);
		// The scene is switched to GAMEPLAY only when a listener exists to resume play.
		if(OnContinuePressed != null) {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed();
		}
		Methods.stopSound(completeSound);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Counts the text up from 0 to val over 2 s after a 1 s delay, regardless of time scale; the
	/// TextMesh travels to valueChanged as the update parameter.
	/// </summary>
	void animateText(TextMesh txt, float val){
		LeanTween.value(this.gameObject, valueChanged, 0, val, 2).setUseEstimatedTime(true).setOnUpdateParam(txt).setDelay(1);
	}

	void valueChanged(float val, object obj){
		TextMesh txt = (TextMesh)obj;
		// The cast truncates toward zero, so 37.8 shows "37".
		txt.text = ((int)val).ToString();
	}

	/// <summary>
	/// Silences every AudioSource on objects tagged "enemy" so combat sounds do not carry over into
	/// the results.
	/// </summary>
	void stopAllEnemySounds(){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < enemies.Length; i++) {
			AudioSource[] sounds = enemies[i].GetComponents<AudioSource>();
			for (int j = 0; j < sounds.Length; j++) {
				Methods.stopSound(sounds[j]);	
			}
		}
	}
}
