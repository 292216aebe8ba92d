/*
 * Runs the in-game HUD. It shows cash, coins, level and enemy count as text, and draws the health
 * and power bars as horizontal scales. It spends one shared power pool (currentPower) on a shield,
 * artillery and a laser missile, and spends coins to refill health or power. It reacts to static
 * events from the player, enemies, the airstrike and the store, which it subscribes to in OnEnable
 * and removes in OnDisable. Pause, game-over and level-complete flows hide the HUD, show an ad
 * through the ShowTapdaq component, and then show the result screen.
 */
using UnityEngine;
using System.Collections;


public class HudScript : MonoBehaviour {
	public tk2dCamera hudCamera;
	public PlayerScript player;
	public AirStrikeScript airstrike;
	public PowerArtillery artillery;
	public PowerLaserMissile mine;

	public GameObject distaceShot;
	public GameObject headShot;

	public TextMesh txtCash;
    public TextMesh txtCoin;
    public TextMesh txtLvl;
    public TextMesh txtEnemyCount;
	
    // Health bar UI
    public GameObject HealthBar;
    // Power bar UI
    public GameObject PowerBar;
    // Complete/Fail UI
    public LevelCompleteFailScript levelFailComplete;

    public NewStoreScript store;
    public GameObject hudItems;
    public GameObject gameItems;
    public GameObject aim;
    public GameObject TutorialPanel;
    public GameObject pausePanel;

	/// <summary>
	/// These static events fire after a successful shield, laser-missile or refill press, but only
	/// while PreferenceManager.getGameTutorialShowin() returns false. Because they are static,
	/// listeners need no reference to this instance.
	/// </summary>
	public static event System.Action OnShieldPressed;
	public static event System.Action OnMissilePressed;
	public static event System.Action OnRefillBtnPressed;
    /// <summary>
    /// Set when a shield is bought and cleared only by PlayerScript.OnShieldDisaled, so a second
    /// shield cannot be bought while one is active.
    /// </summary>
    bool isShieldOn;
    bool isAirstrikeOn;
    /// <summary>
    /// Power pool measured in the same units as PreferenceManager.getPlayePower(). Start, store
    /// close and the refill button set it to full, and each power purchase subtracts its cost.
    /// </summary>
    float currentPower;
    /// <summary>
    /// Power costs are filled in by setPowerValues, which only updateHUD calls. Until then they
    /// keep the int default of 0.
    /// </summary>
    int pAirstrikePower;
    int pMinesPower;
    int pInvulPower;

	public AudioSource plusBtnSound;
	public AudioSource airstrikeLaunchSound;
	public AudioSource minePlotSound;
	public AudioSource shieldSound;

    public GameObject gunReloadDialog;
    public GameObject crossHair;
    public GameObject sharkBite;
	bool isSharkMarkActive;
    // Zoom
    public GameObject zoomScope;

    public GameObject newUnityScreen;
    public TextMesh newUnitName;

    public GameObject totalUnityScreen;
    public TextMesh totalUnitCount;

    public TorpedoLauncher torpedoScript;
    public tk2dUIItem btnTorpedo;
		/// <summary>
		/// Each += here has a matching -= in OnDisable. Without that, the static events would keep
		/// calling handlers on a disabled or destroyed HUD.
		/// </summary>
		void OnEnable()
		{
			PlayerScript.OnShieldDisaled += onShieldDisabled;
            PlayerScript.OnGameOver += gameOver;
			AirStrikeScript.OnAirstrikeComplete += OnAirStrikeComplete;
		
			EnemyScript.OnEnemyKilled+=OnEnemyKilled;
		
			NewStoreScript.OnStorePlayPressed+=onStoreClosed;
			btnTorpedo.OnClick+=OnTorpedoClicked;
			AdManager.LoadMopubInterstitial();
		}
	    void OnDisable()
	    {
			PlayerScript.OnShieldDisaled -= onShieldDisabled;
            PlayerScript.OnGameOver -= gameOver;
			AirStrikeScript.OnAirstrikeComplete -= OnAirStrikeComplete;
	    	EnemyScript.OnEnemyKilled-=OnEnemyKilled;
			NewStoreScript.OnStorePlayPressed-=onStoreClosed;
			btnTorpedo.OnClick-=OnTorpedoClicked;
	    }
	/// <summary>
	/// Fires only when a Ship or Submarine exists, the remaining-unit counter and the tagged-enemy
	/// count are both above zero, and the launcher reports Available. It costs no power;
	/// fireMissile(true) differs from the laser path, which passes false.
	/// </summary>
	public void OnTorpedoClicked()
	{
		if(!Methods.findEnemyInScene("Ship")&&!Methods.findEnemyInScene("Submarine"))
		{
			Debug.Log("No Ship or submarmine to attack");
		}
		else if(LMC.g_enemyUnitsRemaining>0&&getTotalEnemies()>0&&torpedoScript.Available)
		{
			mine.fireMissile(true);
			torpedoScript.launchTorpedo();
		}
	}
	
	/// <summary>
	/// Runs after Awake and OnEnable. It fills the power pool to capacity and hands the launcher a
	/// value of 10f and the torpedo button object.
	/// </summary>
	void Start()
	{
		AdManager.showChartBoost();
		updatePowerCapacity();
		torpedoScript.initTorpedo(10f,btnTorpedo.gameObject);
		TapdaqManager.LoadVidAd();
	}
	void setCurrentSceneValue()
	{
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
	}
	/// <summary>
	/// Restores gameplay after the store's play button is pressed. Re-reading the power capacity
	/// applies any upgrade bought in the store and also refills the pool to full.
	/// </summary>
	public void onStoreClosed()
	{
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		resetPowers();
		player.updatePlayerDetails();
		aim.SetActive(true);
		crossHair.SetActive(true);
		updatePowerCapacity();
		player.controlScript.isMovementDisabled=false;
	}

	/// <summary>
	/// Both TapdaqCaller and ShowTapdaq must sit on this same GameObject; otherwise GetComponent
	/// returns null and the subscription throws.
	/// </summary>
	void Awake()
	{
		GetComponent<TapdaqCaller> ().CurrentLevel += getCurrentLevel;
		GetComponent<ShowTapdaq> ().CurrentLevel += getCurrentLevel;
	}	
	
	int getCurrentLevel()
	{
		return PreferenceManager.getLevelNumber();
	}

	public void startSpawning()
	{
		player.spawnManager.startSpawning();
	}

	public void showHud()
	{
		player.onShowHud();
	}

    void ZoomButtonPressed()
    {
    }

    /// <summary>
    /// Besides refreshing the texts, this recomputes the power costs through setPowerValues.
    /// </summary>
    public void updateHUD()
    {
        UpdateEnemyCount();
        Methods.UpdateText(txtLvl, "Level:" + (PreferenceManager.getLevelNumber()));
        UpdateCoin();
        UpdateCash();
		setPowerValues();
    }
    void updatePowerCapacity()
    {
        currentPower = PreferenceManager.getPlayePower();
        updatePowerBar();
    }
   
    public void OnPausePressed()
    {
        Methods.pauseGame();
    }

    public void OnResumePressed()
    {
        Methods.resumeGame();
    }

    public void disablePowerButtons(int[] ids)
    {
        for (int i = 0; i < ids.Length; i++)
        {
        }
    }

    /// <summary>
    /// Buys a shield only if enough power is available and no shield is active. If a shield is
    /// already on, no power is spent.
    /// </summary>
    public void OnInvulPressed()
    {
        if (currentPower >= pInvulPower)
        {
			if(!isShieldOn)
			{
            	currentPower -= pInvulPower;
	            updatePowerBar();
	            player.enableShield();
	            isShieldOn = true;
				Methods.playSound(shieldSound);
				if(!PreferenceManager.getGameTutorialShowin())
				if(OnShieldPressed!=null)
					OnShieldPressed();
			}
        }
        
    }

    /// <summary>
    ///  Airstrike Listner
    /// </summary>
    public void OnAirStrikePressed()
    {
		// Requires enough power, a positive remaining-unit counter and at least one active
		// enemy-tagged object. Each press scans the scene through getTotalEnemies.
		if (currentPower >= pAirstrikePower
            && LMC.g_enemyUnitsRemaining > 0
            && getTotalEnemies()>0)
        {
        	currentPower -= pAirstrikePower;
	        updatePowerBar();
	        artillery.fireartillary();
	        Methods.playSound(airstrikeLaunchSound);
            
        }
    }
    /// <summary>
    ///  LaserMissile Listner
    /// </summary>
    public void OnLaserMissilePressed()
    {
        if (currentPower >= pMinesPower
            && LMC.g_enemyUnitsRemaining > 0
            && getTotalEnemies()>0)
        {
        	currentPower -= pMinesPower;
	        updatePowerBar();
	        int laserLevel=PreferenceManager.getLaserLevel();
			// Laser damage grows by 5 per upgrade level, for example level 4 gives 100 + 4 * 5 =
			// 120. It is written to the shared constant just before the missile fires.
			Constants.LASER_DAMAGE=100+laserLevel*5;
	        mine.fireMissile(false);
			Methods.playSound(minePlotSound);
			if(!PreferenceManager.getGameTutorialShowin())
			if(OnMissilePressed!=null)
					OnMissilePressed();
        }
    }
    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so disabled enemies are not counted.
    /// </summary>
    public int getTotalEnemies()
    {
    	return GameObject.FindGameObjectsWithTag("enemy").Length;
    }
    public void On3()
    {
        
        
    }

    public void OnHealthBtnPressed()
    {
        // Costs one coin and works only below maximum health. It restores full health, stops the
        // heartbeat, hides the blood effect and redraws the bar at 1.
        if (PreferenceManager.getPlayerCoins()>=1 && player.getHealth()<PreferenceManager.getPlayeHealth())
        {
            PreferenceManager.decrementPlayerCoins(1);
            player.setHealth(PreferenceManager.getPlayeHealth());
            Methods.stopSound(player.heartBeatSound);
            player.bloodEffect.gameObject.SetActive(false);
            updateHealthBar(PreferenceManager.getPlayeHealth());

            UpdateCoin();
            Methods.playSound(plusBtnSound);
        }
    }

    public void OnPowerUpBtnPressed()
    {
        Debug.Log("Pressed");
        // Costs one coin and works only below capacity. For example, with a capacity of 100 and a
        // current power of 30, the pool becomes 100 and the coin count drops by one.
        if (PreferenceManager.getPlayerCoins()>=1 && currentPower < PreferenceManager.getPlayePower())
        {
            currentPower = PreferenceManager.getPlayePower();
            PreferenceManager.decrementPlayerCoins(1);
            updatePowerBar();
            UpdateCoin();
            Methods.playSound(plusBtnSound);
			if(!PreferenceManager.getGameTutorialShowin())
			if(OnRefillBtnPressed!=null)
				OnRefillBtnPressed();
        }
    }

	private void OnEnemyKilled()
	{
		UpdateEnemyCount();
	}
	public void UpdateEnemyCount()
    {
		// Shows the shared remaining-unit counter, not the scene scan used by getTotalEnemies.
		Methods.UpdateText(txtEnemyCount, (LMC.g_enemyUnitsRemaining).ToString());
    }

    void UpdateCoin()
    {
        Methods.UpdateText(txtCoin, PreferenceManager.getPlayerCoins().ToString());
    }

    void UpdateCash()
    {
        Methods.UpdateText(txtCash, PreferenceManager.getPlayerCash().ToString());
    }

	void OnAirStrikeComplete()
	{
		isAirstrikeOn = false;
	}

    void onShieldDisabled()
    {
        isShieldOn = false;
    }
    
    void updatePowerBar()
    {
        // Bar width is the fraction of capacity, so 30 of 100 sets the x scale to 0.3. The
        // division is floating point, so a capacity of 0 gives a non-finite scale.
        PowerBar.transform.localScale = new Vector3(currentPower / PreferenceManager.getPlayePower(), 1, 1);
    }

    public void updateHealthBar(float currentHealth)
    {
        // Same scaling as the power bar, using the player's maximum health as the denominator.
        HealthBar.transform.localScale = new Vector3(currentHealth / PreferenceManager.getPlayeHealth(), 1, 1);
    }
	// calculate powwers based upon the level
	void setPowerValues()
	{
		// Each power picks a cost tier with strict greater-than tests, so a level equal to
		// LV_POWER_ADVANCED falls through to the intermediate check. A level at or below
		// LV_POWER_INTERMEDIATE gets PRIMARY_POWER. The same three-way pattern repeats for the
		// invulnerability and mines levels.
		if(PreferenceManager.getAirStrikeLevel()>STATCONSTANTS.LV_POWER_ADVANCED)
		{
			pAirstrikePower=STATCONSTANTS.ADVANCED_POWER;
		}else if(PreferenceManager.getAirStrikeLevel()>STATCONSTANTS.LV_POWER_INTERMEDIATE)
		{
			pAirstrikePower=STATCONSTANTS.INTERMEDIATE_POWER;
		}else {
			pAirstrikePower=STATCONSTANTS.PRIMARY_POWER;
		}
		if(PreferenceManager.getInvisiabilityLevel()>STATCONSTANTS.LV_POWER_ADVANCED)
		{
			pInvulPower=STATCONSTANTS.ADVANCED_POWER;
		}else if(PreferenceManager.getInvisiabilityLevel()>STATCONSTANTS.LV_POWER_INTERMEDIATE)
		{
			pInvulPower=STATCONSTANTS.INTERMEDIATE_POWER;
		}else {
			pInvulPower=STATCONSTANTS.PRIMARY_POWER ;
		}
		if(PreferenceManager.getMinesLevel()>STATCONSTANTS.LV_POWER_ADVANCED)
		{
			pMinesPower=STATCONSTANTS.ADVANCED_POWER;
		}else if(PreferenceManager.getMinesLevel()>STATCONSTANTS.LV_POWER_INTERMEDIATE)
		{
			pMinesPower=STATCONSTANTS.INTERMEDIATE_POWER;
		}else {
			pMinesPower=STATCONSTANTS.PRIMARY_POWER;
		}
	}

	public void resetPowers()
	{
		isAirstrikeOn=false;
	}
	/// <summary>
	/// Starting the coroutine by its string name lets it be stopped by name. The unit name must be
	/// set in Constants.NEW_UNIT_NAME before this call.
	/// </summary>
	public void onNewUnitSpawn()
	{
		newUnitName.text=Constants.NEW_UNIT_NAME;
		StartCoroutine("showNewUnitDialogue");
	}
	/// <summary>
	/// After a 3 second wait, it leaves the zoom scope so the dialog is visible, hides any
	/// head-shot text, shows the screen and pauses the game.
	/// </summary>
	IEnumerator showNewUnitDialogue()
    {
        yield return new WaitForSeconds(3f);
        if (player.controlScript.isZoomed)
        {
            player.controlScript.ToggleZoom();
        }
        headShot.SetActive(false);
        newUnityScreen.SetActive(true);
        Methods.pauseGame();
    }
    /// <summary>
    /// Reverses showNewUnitDialogue by hiding the screen and resuming the game.
    /// </summary>
    void onNewUnityContinue()
    {
        newUnityScreen.SetActive(false);
        Methods.resumeGame();
    }

	/// <summary>
	/// Leaves zoom, shows the remaining-unit count on its own screen, then pauses;
	/// onTotalUnityContinue reverses this.
	/// </summary>
	public void showTotalUnitsDialogue()
	{
		totalUnitCount.text = LMC.g_enemyUnitsRemaining.ToString();
		if (player.controlScript.isZoomed)
        {
            player.controlScript.ToggleZoom();
        }
        totalUnityScreen.SetActive(true);
        Methods.pauseGame();
	}
	void onTotalUnityContinue()
    {
        totalUnityScreen.SetActive(false);
        Methods.resumeGame();
    }
    /// <summary>
    /// Hides all HUD parts and stops the death sound, then shows an ad. The result screen appears
    /// when the ad closes, or at once if the ad is not loaded.
    /// </summary>
    void gameOver()
    {
        player.hitSprite.gameObject.SetActive(false);
        Constants.isGameOver = true;
        hudItems.SetActive(false);
        gameItems.SetActive(false);
        aim.SetActive(false);
        crossHair.SetActive(false);
        Methods.stopSound(player.deathSound);
		// Each call adds another handler to onAdClose, because nothing here removes it.
		GetComponent<ShowTapdaq> ().onAdClose+=showGameOverScreen;
		GetComponent<ShowTapdaq> ().ShowTapDaqAd();
		if (!GetComponent<ShowTapdaq>().tapdaqManager.PH2_Ad.isloaded)
		{
			levelFailComplete.gameObject.SetActive(true);
		}
    }
	void showGameOverScreen()
	{
		levelFailComplete.gameObject.SetActive(true);
	}
    
    /// <summary>
    /// Follows the same flow as gameOver and uses the same levelFailComplete screen; only
    /// Constants.isGameOver differs, set to false here.
    /// </summary>
    public void lvlComplete()
    {
        player.hitSprite.gameObject.SetActive(false);
        Constants.isGameOver = false;
        hudItems.SetActive(false);
        gameItems.SetActive(false);
        aim.SetActive(false);
        crossHair.SetActive(false);
        Methods.stopSound(player.deathSound);
		GetComponent<ShowTapdaq> ().onAdClose+=ShowLevelCompleteFailScreen;
		GetComponent<ShowTapdaq> ().ShowTapDaqAd();
		if (!GetComponent<ShowTapdaq>().tapdaqManager.PH2_Ad.isloaded)
		{
			levelFailComplete.gameObject.SetActive(true);
		}
    }

    public void ShowLevelCompleteFailScreen()
    {
        levelFailComplete.gameObject.SetActive(true);
    }

    public void disableLvlComplete()
    {
        levelFailComplete.gameObject.SetActive(false);
        aim.SetActive(true);
        crossHair.SetActive(true);
    }

    public void showStore()
    {
        Constants.StoreFromMenu = false;
        Constants.Current_Scene = Constants.Android_Scene.STORE;
        aim.SetActive(false);
        crossHair.SetActive(false);
        store.gameObject.SetActive(true);
    }

    public void ShowDistanceShot()
    {
    }
     
    public void ShowHeadShot()
    {
        headShot.SetActive(true);
        // Pops the head-shot text to twice its size over 0.5 seconds, then onHeadTextShowComplete
        // hides it. The head-shot counter is incremented whether or not the tween finishes.
        LeanTween.scale(headShot, new Vector3(2, 2, 1), 0.5f).setOnComplete(onHeadTextShowComplete);
		PreferenceManager.upgradeHeadShots(1);
    }

    void checkHeadShotsAchievements()
    {
        int count = PreferenceManager.getHeadShots();
        switch (count)
        {
            case 1:
                PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEADSHOT_1");
                break;
            case 5:
                PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEADSHOT_5");
                break;
            case 10:
                PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEADSHOT_10");
                break;
            case 50:
                PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEADSHOT_50");
                break;
        }

    }
    void onDistanceTextShowComplete()
    {
        LeanTween.scale(distaceShot, new Vector2(1, 1), 0.4f);
        distaceShot.SetActive(false);
    }
    void onHeadTextShowComplete()
    {
        // Starts the shrink back to scale 1 and then deactivates the object at once.
        LeanTween.scale(headShot, new Vector2(1, 1), 0.4f);
        headShot.SetActive(false);
    }
   
    /// <summary>
    /// Hides enemy health bars, aim, HUD items and the hit sprite, pauses the game and opens the
    /// pause panel. onPauseNo undoes these steps.
    /// </summary>
    public void onBackPause()
    {
        {
			enemyhealthBarsVisible(false);
            aim.SetActive(false);
            crossHair.SetActive(false);
            Methods.pauseGame();

            hudItems.SetActive(false);
            gameItems.SetActive(false);
            pausePanel.SetActive(true);
            player.hitSprite.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// The game is resumed before Invoke because Invoke runs on scaled time. The main menu then
    /// loads 2 seconds after the interstitial is requested.
    /// </summary>
    public void onPauseYes()
    {
		Methods.resumeGame();
		AdManager.ShowMopubInterstitial();
		Invoke("loadMainMenu",2);
    }
	void loadMainMenu()
	{
		Application.LoadLevel("Menus");
	}

    /// <summary>
    /// Aim comes back only when not zoomed. HUD and game items return only when the store is closed
    /// and the intro is not running, so the pause panel cannot reveal them over those screens.
    /// </summary>
    public void onPauseNo()
    {
        if (isSharkMarkActive)
        {
            isSharkMarkActive = false;
            sharkBite.SetActive(true);
        }
        if(!player.controlScript.isZoomed)
        {
            aim.SetActive(true);
        }
        crossHair.SetActive(true);
        enemyhealthBarsVisible(true);
        Methods.resumeGame();
        disableEnableHudCamera();

        if (!store.gameObject.activeSelf && !Constants.isIntro)
        {
            hudItems.SetActive(true);
            gameItems.SetActive(true);
        }
        
        pausePanel.SetActive(false);
    }
	/// <summary>
	/// Turns the HUD camera off and on again, then ORs the HUDLayer bit into its culling mask. For
	/// example, layer 8 adds the value 256 and leaves the other bits unchanged.
	/// </summary>
	public void disableEnableHudCamera()
    {
            hudCamera.enabled = false;
            hudCamera.enabled = true;
            hudCamera.camera.cullingMask |= 1 << LayerMask.NameToLayer("HUDLayer");
    }
		
	/// <summary>
	/// Toggles the HealthScript component on each active enemy-tagged object; objects without one
	/// are skipped.
	/// </summary>
	public void enemyhealthBarsVisible(bool flag)
	{
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < enemies.Length; i++)
		{
			HealthScript health=enemies[i].GetComponent<HealthScript>();
			if(health!=null)
			health.enabled=flag;
		}
	}

}
