/*
 * Runs the store screen: a main panel leads to gun, ship (health and volt) and special-power
 * (shield, air strike, laser) upgrade panels, and purchases are paid from the cash or coin
 * balances kept in PreferenceManager. OnEnable subscribes the button handlers and OnDisable
 * removes the same set. Most handlers first check Constants.isEnergyBarTweening, so they do
 * nothing while the play animation runs. Each upgrade price grows from the last price paid, which
 * a successful purchase stores back. When the player is short, the missing price goes to the top
 * bar's cash or gems dialog. Pressing play consumes energy, then chains tweenPlay, reduceEnergyBar
 * and startLevelCode before the loading scene loads.
 */
using System;
using UnityEngine;

public class NewStoreScript : MonoBehaviour
{
    /// <summary>
    /// These static events are raised from inside this class. All of them except OnStorePlayPressed
    /// fire only while PreferenceManager reports that the store tutorial has not been shown yet.
    /// </summary>
    public static event Action OnStorePlayPressed;
    public static event Action OnGunUpgraded;
    public static event Action OnShieldUpgraded;
    public static event Action onGunPanelPressed;
    public static event Action onSpecialPanelPressed;
    public TopBarScript topBar;
    public GameObject panelMain;
    public GameObject panelGunUpgrade;
    public GameObject panelShipUpgrade;
    public GameObject panelSpecialUpgrade;
    public GameObject storeTutorial;
    public tk2dUIItem btnGunUpgrade;
    public tk2dUIItem btnShipUpgrade;
    public tk2dUIItem btnSpecialupgrade;
    public TextMesh txtHealthUpgradeCost;
    public TextMesh txtSpecialUpgradeCost;
    public TextMesh txtHealthLvl, txtShieldLvl;
    public TextMesh txtGunUpgradeCost, txtGunPrice, txtGunDamageCost;
    public TextMesh txtGunTitle, txtHealthVoltTitle, txtSpecial, txtCurrentDamage, txtNextDamage, txtCurrentHealth, txtNextHealth;
    public TextMesh txtCurrentSpecial, txtNextSpecial;
    public GameObject selectedSprite;
    public GameObject lockSprite;
    public GameObject gunUpgradeBarSprite;
    public GameObject gunDamageBar;
    public GameObject gunCapacityBar;
    public GameObject shipStabilityBar;
    public GameObject GunUpgradePanel;
    public GameObject GunBuyPanel;

    public GameObject GunsModelParent;
    public GameObject[] GunsModelArray;

    public tk2dUIItem btnBack;
    public tk2dUIItem btnGunLeft;
    public tk2dUIItem btnGunRight;
    public tk2dUIItem btnShieldUpgrade;
    public tk2dUIItem btnUpgradeGunDamage;
    public tk2dUIItem btnBuyGun;
    public tk2dUIItem btnHealthandVoltUpgrade;
    public tk2dUIItem btnPlay;
    public tk2dUIItem btnSelect;
    /// <summary>
    /// Zero-based carousel position, used as the index into GunsModelArray, STATCONSTANTS.gunNames
    /// and gunCoinPrice. PreferenceManager uses one-based gun ids, so the matching id is
    /// gunMoveCounter + 1. It starts at 0, and the arrow handlers keep it within 0 to
    /// GunsModelArray.Length - 1.
    /// </summary>
    private int gunMoveCounter = 0;
    public GameObject fullyUpgradedCapacity, fullyUpgradedDamage, fullyUpgradedStability;
    public AudioSource upgradeSound;
    public GameObject EnergyWarningDialog;

    //new Gun Stats//
    public TextMesh gunCapacity;

    /// <summary>
    /// Chooses which stat the ship panel's single upgrade button buys. OnHealthPressed and
    /// OnVoltPressed set it; onHealthUpgradePressed, onNext and onPrev read it.
    /// </summary>
    bool isHealthSelected = true; //true = health, false = volt
    /// <summary>
    /// isShield, isAirStrike and isLaser together pick the special power to upgrade.
    /// OnShieldPressed, OnAirStrikePressed and OnLaserPressed each set exactly one of the three to
    /// true.
    /// </summary>
    bool isShield = true; //true = shield, false = air strike or laser
    public AnimateTweenUsingPositionArray StoreMainPanel;
    public tk2dSprite VoltHealthSprite;

    public GameObject weaponBuyDialogue;
    bool isAirStrike = false;
    bool isLaser = false;

    private void Awake()
    {
    }

    void OnEnable()
    {
        // The tween flag is cleared on every enable, because a flag left set would make almost
        // every handler return at once.
        Constants.isEnergyBarTweening = false;
        Debug.Log("Energy tween : " + Constants.isEnergyBarTweening);
        StoreMainPanel.MoveToPostion(0, false, 0.4f);
        Constants.Current_Scene = Constants.Android_Scene.STORE;
        Constants.prevScene = Constants.Android_Scene.LEVELSELECT;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Level" + PreferenceManager.getLevelNumber().ToString() + ":Store");
        AdManager.ShowPHContent("store_open");
        updateCashCoin();
        Constants.IsFirstTime = true;
        // Fills the lock, buy and upgrade widgets for the gun at the current carousel position
        // before any input arrives.
        checkGunsUnlocked();
        updateDamageBar(gunMoveCounter + 1);


        // Handlers are added on every enable, and OnDisable removes exactly these eleven. A
        // disable and enable cycle therefore never leaves a button calling the same handler twice.
        btnGunUpgrade.OnClick += OnGunUpgradeClicked;
        btnShipUpgrade.OnClick += OnShipUpgradeClicked;
        btnSpecialupgrade.OnClick += OnSpecialUpgradeClicked;
        btnBack.OnClick += onBackPressed;
        btnGunLeft.OnClick += onGunLeftPressed;
        btnGunRight.OnClick += onGunRightPressed;
        btnHealthandVoltUpgrade.OnClick += onHealthUpgradePressed;
        btnUpgradeGunDamage.OnClick += onUpgradeGunDamagePressed;
        btnBuyGun.OnClick += onBuyGunPressed;
        btnSelect.OnClick += onSelectGunPressed;
        btnPlay.OnClick += onPlayPressed;
        // The one-time weapon offer appears only on level 4 and only while gun id 3 is still
        // locked. It appears at most once, because OneTimeOfferShown is set before the dialog
        // opens. isWeaponShowing then makes the three panel buttons return until onWeaponBuyYes or
        // onWeaponBuyNo clears it.
        if (PreferenceManager.getLevelNumber() == 4)
        {
            if (!PreferenceManager.getIsGunUnLocked(3))
            {
                if (!PreferenceManager.OneTimeOfferShown)
                {
                    PreferenceManager.OneTimeOfferShown = true;
                    Constants.isWeaponShowing = true;
                    weaponBuyDialogue.SetActive(true);
                }
            }
        }

    }

    void OnDisable()
    {
        btnHealthandVoltUpgrade.OnClick -= onHealthUpgradePressed;
        btnUpgradeGunDamage.OnClick -= onUpgradeGunDamagePressed;
        btnBack.OnClick -= onBackPressed;
        btnGunLeft.OnClick -= onGunLeftPressed;
        btnGunRight.OnClick -= onGunRightPressed;
        btnBuyGun.OnClick -= onBuyGunPressed;
        btnSelect.OnClick -= onSelectGunPressed;
        btnPlay.OnClick -= onPlayPressed;
        btnGunUpgrade.OnClick -= OnGunUpgradeClicked;
        btnShipUpgrade.OnClick -= OnShipUpgradeClicked;
        btnSpecialupgrade.OnClick -= OnSpecialUpgradeClicked;
    }

    void OnGunUpgradeClicked()
    {
        if (Constants.isWeaponShowing)
        {
            return;
        }

        // The cost shown here belongs to the gun the carousel is showing.
        txtGunDamageCost.text = getGunDamagePrice(gunMoveCounter + 1).ToString();

        Debug.Log("gun upgrade" + Constants.isEnergyBarTweening);
        if (!PreferenceManager.getStoreTutorialShown())
            if (onGunPanelPressed != null)
                onGunPanelPressed();
        // The panel switch is refused during the play animation, but by this point the cost label
        // and the tutorial event above have already run.
        if (Constants.isEnergyBarTweening)
            return;
        Debug.Log("gun upgrade");
        panelMain.SetActive(false);
        panelGunUpgrade.SetActive(true);
        // Current_Scene is the state that onNext and onPrev switch on, so setting it here lets
        // those handlers step away from the gun panel.
        Constants.Current_Scene = Constants.Android_Scene.STORE_GUNUPGRADE;
        Constants.prevScene = Constants.Android_Scene.STORE_GUNUPGRADE;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Guns");

    }

    void OnSpecialUpgradeClicked()
    {
        if (Constants.isWeaponShowing)
        {
            return;
        }
        if (Constants.isEnergyBarTweening)
            return;
        Constants.prevScene = Constants.Android_Scene.STORE_SPECIALUPGRADE;
        Constants.Current_Scene = Constants.Android_Scene.STORE_SPECIALUPGRADE;
        if (!PreferenceManager.getStoreTutorialShown())
            if (onSpecialPanelPressed != null)
                onSpecialPanelPressed();
        panelMain.SetActive(false);
        // Resets the special panel to the shield choice and fills its labels before the panel is
        // shown, so this path always opens the panel on shield.
        OnShieldPressed();
        panelSpecialUpgrade.SetActive(true);
        txtHealthUpgradeCost.text = getHealthCost().ToString();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:SpecialPowers");

    }

    void OnShipUpgradeClicked()
    {
        if (Constants.isWeaponShowing)
        {
            return;
        }
        if (Constants.isEnergyBarTweening)
            return;
        Constants.prevScene = Constants.Android_Scene.STORE_SHIPUPGRADE;
        Constants.Current_Scene = Constants.Android_Scene.STORE_SHIPUPGRADE;
        // Opens the ship panel on the health choice, setting isHealthSelected and the health
        // labels before the panel becomes visible.
        OnHealthPressed();
        panelMain.SetActive(false);
        panelShipUpgrade.SetActive(true);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:HeliCopter");
    }

    /// <summary>
    /// This method steps the carousel to gunMoveCounter 2, which is gun id 3, the gun the offer is
    /// about. From 0 it moves right twice, from 1 right once, and from a higher counter left until
    /// it reaches 2.
    /// </summary>
    void onWeaponBuyYes()
    {
        // This is cleared first because OnGunUpgradeClicked returns immediately while
        // isWeaponShowing is true.
        Constants.isWeaponShowing = false;
        weaponBuyDialogue.SetActive(false);
        OnGunUpgradeClicked();
        Debug.Log("GunMovecounter" + gunMoveCounter);
        if (gunMoveCounter == 0)
        {
            onGunRightPressed();
            onGunRightPressed();
        }
        else if (gunMoveCounter == 1)
        {
            onGunRightPressed();
        }
        else
        {
            // Each left press lowers gunMoveCounter by one, so the loop runs gunMoveCounter - 2
            // times. From 5, for example, it presses left three times: 5 to 4, 4 to 3, and 3 to 2.
            for (int i = gunMoveCounter; i > 2; i--)
                onGunLeftPressed();
        }
    }

    void onWeaponBuyNo()
    {

        Constants.isWeaponShowing = false;
        weaponBuyDialogue.SetActive(false);
    }

    /// <summary>
    /// Without enough energy, only the warning dialog opens. The two EnergyWarningDialog callbacks
    /// further down are what close it.
    /// </summary>
    public void onPlayPressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        else
        {
            if (!EnergyHandler.Instance.isEnergyAvailable())
            {
                Debug.Log("Not Enough Energy");
                EnergyWarningDialog.SetActive(true);
            }

            else
            {
                // tweenPlay consumes the energy and starts the animation; the last step of that
                // animation loads LoadingScene.
                tweenPlay();
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Level" + PreferenceManager.getLevelNumber().ToString() + ":PlayButton");

                // When the store was reached from the menu, only Current_Scene changes here and
                // the scene load waits for startLevelCode. Otherwise LoadingScene loads right
                // away.
                if (Constants.StoreFromMenu)
                {
                    Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
                }
                else
                {
                    Debug.Log("Scene name changed");
                    Constants.Current_Scene = Constants.Android_Scene.LOADING;
                    Application.LoadLevel("LoadingScene");
                }
            }
        }
    }

    void onBackPressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        // The store object is hidden before the Menus scene loads.
        this.gameObject.SetActive(false);
        Constants.Current_Scene = Constants.Android_Scene.MENU;
        Application.LoadLevel("Menus");
    }

    private void onGunLeftPressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }

        else
        {
            // At position 0 a press does nothing. The left arrow is also hidden whenever the
            // counter reaches 0.
            if (gunMoveCounter != 0)
            {
                // The old model is hidden before the counter moves and the new one is shown
                // afterwards, so the visible model follows the counter.
                GunsModelArray[gunMoveCounter].SetActive(false);

                gunMoveCounter--;

                GunsModelArray[gunMoveCounter].SetActive(true);
                checkGunsUnlocked();
                txtGunTitle.text = STATCONSTANTS.gunNames[gunMoveCounter];

                if (gunMoveCounter == 0)
                {

                    btnGunLeft.gameObject.SetActive(false);
                }
                // gunFullyUpgraded takes the one-based id, hence the + 1. It runs after
                // checkGunsUnlocked, so when capacity is full its hiding of GunUpgradePanel wins
                // over the panel shown there.
                gunFullyUpgraded(gunMoveCounter + 1);

                // After any left move there is a gun to the right, so the right arrow is shown
                // again.
                btnGunRight.gameObject.SetActive(true);
            }
        }
    }

    private void onGunRightPressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }

        else
        {
            // Moves only while a next model exists. At the last index a press does nothing, and
            // the right arrow is hidden once the counter gets there.
            if (gunMoveCounter < GunsModelArray.Length - 1)
            {
                GunsModelArray[gunMoveCounter].SetActive(false);

                gunMoveCounter++;

                GunsModelArray[gunMoveCounter].SetActive(true);
                checkGunsUnlocked();
                txtGunTitle.text = STATCONSTANTS.gunNames[gunMoveCounter];

                if (gunMoveCounter == GunsModelArray.Length - 1)
                {

                    btnGunRight.gameObject.SetActive(false);
                }
                gunFullyUpgraded(gunMoveCounter + 1);

                // After any right move there is a gun to the left, so the left arrow is shown
                // again.
                btnGunLeft.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each health upgrade adds 10, so with health 100 the labels show 100 now and 110 next. The
    /// animation's start value is parsed from the label text with Convert.ToInt32, which throws
    /// FormatException when the text is not an integer.
    /// </summary>
    public void OnHealthPressed()
    {
        isHealthSelected = true;
        txtHealthVoltTitle.text = "Health Level";
        Methods.AnimateText(this, txtCurrentHealth, Convert.ToInt32(txtCurrentHealth.text), PreferenceManager.getPlayeHealth(), 0.2f);
        Methods.AnimateText(this, txtNextHealth, PreferenceManager.getPlayeHealth(), PreferenceManager.getPlayeHealth() + 10, 1);
        txtCurrentHealth.text = PreferenceManager.getPlayeHealth().ToString();
        txtNextHealth.text = (PreferenceManager.getPlayeHealth() + 10).ToString();
        txtHealthUpgradeCost.text = getHealthCost().ToString();
        VoltHealthSprite.SetSprite(11);
    }

    /// <summary>
    /// Reuses the health labels for power, which grows by 5 per upgrade: with power 20 the labels
    /// show 20 and 25.
    /// </summary>
    public void OnVoltPressed()
    {
        isHealthSelected = false;
        txtHealthVoltTitle.text = "Volt Level";
        Methods.AnimateText(this, txtCurrentHealth, Convert.ToInt32(txtCurrentHealth.text), PreferenceManager.getPlayePower(), 0.2f);
        Methods.AnimateText(this, txtNextHealth, PreferenceManager.getPlayePower(), PreferenceManager.getPlayePower() + 5, 0.2f);
        txtCurrentHealth.text = PreferenceManager.getPlayePower().ToString();
        txtNextHealth.text = (PreferenceManager.getPlayePower() + 5).ToString();
        txtHealthUpgradeCost.text = getVoltCost().ToString();
        VoltHealthSprite.SetSprite(13);
    }

    /// <summary>
    /// Health is bought with cash and volt with coins. On success the price just paid is stored
    /// through setHealthPrice or setVoltPrice, which makes the next getHealthCost or getVoltCost
    /// grow from it. The OnHealthPressed or OnVoltPressed call that follows shows the new cost.
    /// </summary>
    void onHealthUpgradePressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        else
        {
            if (isHealthSelected)
            {
                int healthPrice = getHealthCost();

                if (PreferenceManager.getPlayerCash() >= healthPrice)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:HeliCopter:Upgrade:Health");
                    PreferenceManager.UpdatePlayerHealth(10);
                    PreferenceManager.decrementPlayerCash(healthPrice);
                    Debug.Log("HealtPrice " + healthPrice);
                    PreferenceManager.setHealthPrice(healthPrice);
                    updateCashCoin();
                    Methods.playSound(upgradeSound);
                    PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_UPGRADE");
                    OnHealthPressed();
                }
                else
                {
                    // When cash is short, the store event string is extended and CashSelected is
                    // set to true to mark cash as the missing currency. The current scene is saved
                    // in beforePlusScene before the top bar's cash dialog opens with the needed
                    // price.
                    Constants.EventStringStore += "HeliCopter:Health:Buy:AddCash:";
                    Constants.CashSelected = true;

                    Constants.isFromCashBought = true;
                    Constants.beforePlusScene = Constants.Current_Scene;
                    topBar.showCashDirect(healthPrice);
                }
            }
            else
            {
                int voltPrice = getVoltCost();

                if (PreferenceManager.getPlayerCoins() >= voltPrice)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:HeliCopter:Upgrade:Volt");
                    PreferenceManager.UpdatePlayerPower(5);
                    PreferenceManager.decrementPlayerCoins(voltPrice);
                    Debug.Log("VoltPrice " + voltPrice);
                    PreferenceManager.setVoltPrice(voltPrice);
                    updateCashCoin();
                    Methods.playSound(upgradeSound);
                    PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_UPGRADE");
                    OnVoltPressed();
                }
                else
                {
                    // The same shortfall path for coins, with CashSelected set to false and the
                    // gems dialog opened instead.
                    Constants.EventStringStore += "HeliCopter:Volt:Buy:AddDiamonds:";
                    Constants.CashSelected = false;
                    Constants.isFromCashBought = true;
                    Constants.beforePlusScene = Constants.Current_Scene;
                    topBar.showGemsDirect(voltPrice);
                }
            }
        }
    }

    /// <summary>
    /// Each special power levels up by 1, so the next value is the current value + 1. As in
    /// OnHealthPressed, the animation's start value is parsed from the current label text.
    /// </summary>
    void OnShieldPressed()
    {
        Methods.AnimateText(this, txtCurrentSpecial, Convert.ToInt32(txtCurrentSpecial.text), PreferenceManager.getInvisiabilityLevel(), 0.2f);
        Methods.AnimateText(this, txtNextSpecial, PreferenceManager.getInvisiabilityLevel(), PreferenceManager.getInvisiabilityLevel() + 1, 1);
        txtCurrentSpecial.text = PreferenceManager.getInvisiabilityLevel().ToString();
        txtNextSpecial.text = (PreferenceManager.getInvisiabilityLevel() + 1).ToString();
        txtSpecialUpgradeCost.text = getInvulCost().ToString();
        txtSpecial.text = "Shield level";
        isShield = true;
        isLaser = false;
        isAirStrike = false;
    }



    /// <summary>
    /// Same layout as OnShieldPressed, but it reads the air strike level and cost and sets only
    /// isAirStrike.
    /// </summary>
    void OnAirStrikePressed()
    {
        Methods.AnimateText(this, txtCurrentSpecial, Convert.ToInt32(txtCurrentSpecial.text), PreferenceManager.getAirStrikeLevel(), 0.2f);
        Methods.AnimateText(this, txtNextSpecial, PreferenceManager.getAirStrikeLevel(), PreferenceManager.getAirStrikeLevel() + 1, 1);
        txtCurrentSpecial.text = PreferenceManager.getAirStrikeLevel().ToString();
        txtNextSpecial.text = (PreferenceManager.getAirStrikeLevel() + 1).ToString();
        txtSpecialUpgradeCost.text = getAirCost().ToString();
        txtSpecial.text = "Air strike level";
        isShield = false;
        isLaser = false;
        isAirStrike = true;
    }

    /// <summary>
    /// Same layout again for the laser, reading getLaserLevel and getLaserCost and setting only
    /// isLaser.
    /// </summary>
    void OnLaserPressed()
    {
        Methods.AnimateText(this, txtCurrentSpecial, Convert.ToInt32(txtCurrentSpecial.text), PreferenceManager.getLaserLevel(), 0.2f);
        Methods.AnimateText(this, txtNextSpecial, PreferenceManager.getLaserLevel(), PreferenceManager.getLaserLevel() + 1, 1);
        Debug.Log("LASER=====" + PreferenceManager.getLaserLevel());
        txtCurrentSpecial.text = PreferenceManager.getLaserLevel().ToString();
        txtNextSpecial.text = (PreferenceManager.getLaserLevel() + 1).ToString();
        txtSpecialUpgradeCost.text = getLaserCost().ToString();
        txtSpecial.text = "Laser Bomb level";
        isShield = false;
        isLaser = true;
        isAirStrike = false;
    }

    /// <summary>
    /// Upgrades the special power picked by the three flags, always paying in coins. Because the
    /// pressed methods leave exactly one flag set, exactly one branch runs; they are tested in the
    /// order shield, air strike, laser.
    /// </summary>
    void onShieldUpgradePressed()
    {

        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        else
        {
            if (isShield)
            {
                int price = getInvulCost();

                if (PreferenceManager.getPlayerCoins() >= price)
                {
                    // The tutorial event exists only for the shield branch, and it fires only
                    // after the coin check has passed.
                    if (!PreferenceManager.getStoreTutorialShown())
                        if (OnShieldUpgraded != null)
                            OnShieldUpgraded();
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:SpecialPower:Upgrade:Shiled");
                    PreferenceManager.upgradeInvisiabilityLevel(1);
                    PreferenceManager.decrementPlayerCoins(price);
                    PreferenceManager.setShieldPrice(price);
                    updateCashCoin();
                    Methods.playSound(upgradeSound);
                    PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_UPGRADE");
                    OnShieldPressed();
                }
                else
                {
                    Constants.EventStringStore += "SpecialPower:Shield:Buy:AddDiamonds:";
                    Constants.CashSelected = false;
                    Constants.isFromCashBought = true;
                    Constants.beforePlusScene = Constants.Current_Scene;
                    topBar.showGemsDirect(price);
                }
            }
            else if (isAirStrike)
            {
                int price = getAirCost();

                if (PreferenceManager.getPlayerCoins() >= price)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:SpecialPower:Upgrade:AirStrike");
                    PreferenceManager.upgradeAirStrikeLevel(1);
                    PreferenceManager.decrementPlayerCoins(price);
                    PreferenceManager.setAirStrikePrice(price);
                    updateCashCoin();
                    Methods.playSound(upgradeSound);
                    PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_UPGRADE");
                    OnAirStrikePressed();
                }
                else
                {
                    Constants.EventStringStore += "SpecialPower:AirStrike:Buy:AddDiamonds:";
                    Constants.CashSelected = false;
                    Constants.isFromCashBought = true;
                    Constants.beforePlusScene = Constants.Current_Scene;
                    topBar.showGemsDirect(price);
                }
            }
            else if (isLaser)
            {
                int price = getLaserCost();

                if (PreferenceManager.getPlayerCoins() >= price)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:SpecialPower:Upgrade:LaserMissile");
                    PreferenceManager.upgradeLaserLevel(1);
                    PreferenceManager.decrementPlayerCoins(price);
                    // The laser price is stored under the rocket key, and getLaserCost reads it
                    // back through getrocketPrice.
                    PreferenceManager.setRocketPrice(price);
                    updateCashCoin();
                    Methods.playSound(upgradeSound);
                    PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_UPGRADE");
                    OnLaserPressed();
                }
                else
                {
                    Constants.EventStringStore += "SpecialPower:LaserMissile:Buy:AddDiamonds:";
                    Constants.CashSelected = false;
                    Constants.isFromCashBought = true;
                    Constants.beforePlusScene = Constants.Current_Scene;
                    topBar.showGemsDirect(price);
                }
            }
        }
    }

    void onSelectGunPressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        else
        {
            // Only an unlocked gun can become the selected one, and the stored id is one-based.
            if (PreferenceManager.getIsGunUnLocked(gunMoveCounter + 1))
            {
                PreferenceManager.setSelectedGun(gunMoveCounter + 1);
                selectedSprite.SetActive(true);
            }
        }
    }

    void onUpgradeGunDamagePressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        else
        {
            // The price is read before the upgrade and stored after it, so the label refresh below
            // already shows the next, higher price. With a step factor of 1.5, paying 100 makes
            // the next price ceil(100 × 1.5) = 150.
            int price = getGunDamagePrice(gunMoveCounter + 1);
            if (PreferenceManager.getPlayerCash() >= price)
            {
                if (!PreferenceManager.getStoreTutorialShown())
                    if (OnGunUpgraded != null)
                        OnGunUpgraded();
                PreferenceManager.decrementPlayerCash(price);
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Gun:Gun" + (gunMoveCounter + 1).ToString());
                updateCashCoin();
                // getGunDamageUpdate and getGunDamageLevel take the zero-based index, while
                // PreferenceManager and getGunDamagePrice take the one-based id.
                PreferenceManager.upgradeGunDamage((gunMoveCounter + 1), getGunDamageUpdate(gunMoveCounter));
                txtCurrentDamage.text = Math.Round(PreferenceManager.getGunDamage(gunMoveCounter + 1), 3).ToString();
                // Next damage is the new damage plus one more upgrade step, rounded to three
                // decimals for display.
                txtNextDamage.text = Math.Round(getGunDamageLevel(gunMoveCounter), 3).ToString();
                PreferenceManager.setGunDamagePrice(gunMoveCounter + 1, price);
                txtGunDamageCost.text = getGunDamagePrice(gunMoveCounter + 1).ToString();
                updateDamageBar(gunMoveCounter + 1);
                gunFullyUpgraded(gunMoveCounter + 1);
                Methods.playSound(upgradeSound);
                PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_UPGRADE");
            }
            else
            {
                Constants.EventStringStore += "Gun" + (gunMoveCounter + 1).ToString() + ":Price" + price.ToString() + ":Buy:AddCash:";
                Constants.CashSelected = true;
                Constants.isFromCashBought = true;
                Constants.beforePlusScene = Constants.Current_Scene;
                topBar.showCashDirect(price);
            }
        }
    }

    /// <summary>
    /// Unlocks the shown gun for its coin price, read from gunCoinPrice at the zero-based counter.
    /// The widgets switch to the upgrade view, and the damage labels are read using the one-based
    /// id.
    /// </summary>
    void onBuyGunPressed()
    {
        if (Constants.isEnergyBarTweening)
        {
            return;
        }
        else
        {
            if (PreferenceManager.getPlayerCoins() >= STATCONSTANTS.gunCoinPrice[gunMoveCounter])
            {
                GunBuyPanel.SetActive(false);
                lockSprite.SetActive(false);
                btnSelect.gameObject.SetActive(true);
                GunUpgradePanel.SetActive(true);
                txtGunDamageCost.text = getGunDamagePrice(gunMoveCounter + 1).ToString();
                txtCurrentDamage.text = PreferenceManager.getGunDamage(gunMoveCounter + 1).ToString();
                txtNextDamage.text = getGunDamageLevel(gunMoveCounter).ToString();
                PreferenceManager.setIsGunUnLocked(gunMoveCounter + 1, true);
                PreferenceManager.decrementPlayerCoins(STATCONSTANTS.gunCoinPrice[gunMoveCounter]);
                updateCashCoin();
                Methods.playSound(upgradeSound);
                // The all-guns achievement checks ids 2 through 8 only; id 1 is not part of the
                // test.
                if (PreferenceManager.getIsGunUnLocked(2) && PreferenceManager.getIsGunUnLocked(3) && PreferenceManager.getIsGunUnLocked(4) && PreferenceManager.getIsGunUnLocked(5) && PreferenceManager.getIsGunUnLocked(6) && PreferenceManager.getIsGunUnLocked(7) && PreferenceManager.getIsGunUnLocked(8))
                {
                    PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_ALL_GUNS");
                }
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Buy:Gun" + (gunMoveCounter + 1).ToString());
            }
            else
            {
                Constants.EventStringStore += "Gun" + (gunMoveCounter + 1).ToString() + ":Price" + STATCONSTANTS.gunCoinPrice[gunMoveCounter].ToString() + ":Buy:AddGems:";
                Constants.CashSelected = false;
                Constants.isFromCashBought = true;
                Constants.beforePlusScene = Constants.Current_Scene;
                topBar.showGemsDirect(STATCONSTANTS.gunCoinPrice[gunMoveCounter]);
            }
        }
    }

    /// <summary>
    /// Every spend calls this so that the top bar shows the new balances.
    /// </summary>
    public void updateCashCoin()
    {
        topBar.updateCashAndGems();
    }

    /// <summary>
    /// Sets the carousel widgets for the current gun. An unlocked gun shows the upgrade panel with
    /// its damage cost, current damage and next damage; a locked gun shows the buy panel with its
    /// coin price. The selection check runs afterwards, so a selected gun hides the select button
    /// even though the unlocked branch has just shown it.
    /// </summary>
    public void checkGunsUnlocked()
    {
        if (PreferenceManager.getIsGunUnLocked(gunMoveCounter + 1))
        {
            lockSprite.SetActive(false);
            btnSelect.gameObject.SetActive(true);
            GunBuyPanel.SetActive(false);
            GunUpgradePanel.SetActive(true);
            txtGunDamageCost.text = getGunDamagePrice(gunMoveCounter + 1).ToString();
            txtCurrentDamage.text = PreferenceManager.getGunDamage(gunMoveCounter + 1).ToString();
            txtNextDamage.text = getGunDamageLevel(gunMoveCounter).ToString();
        }

        else
        {
            txtGunPrice.text = STATCONSTANTS.gunCoinPrice[gunMoveCounter].ToString();
            lockSprite.SetActive(true);
            btnSelect.gameObject.SetActive(false);
            GunBuyPanel.SetActive(true);
            GunUpgradePanel.SetActive(false);
        }

        if (gunMoveCounter + 1 == PreferenceManager.getSelectedGun())
        {
            selectedSprite.SetActive(true);
            btnSelect.gameObject.SetActive(false);

        }

        else
        {
            selectedSprite.SetActive(false);
        }
        updateDamageBar(gunMoveCounter + 1);
    }

    /// <summary>
    /// Steps forward through the gun, ship and special panels, using Current_Scene as the state,
    /// and presses play from the special panel. It does nothing while the store tutorial object is
    /// active, and nothing from the main panel, since STORE has no case here.
    /// </summary>
    void onNext()
    {
        if (storeTutorial != null && storeTutorial.activeSelf)
        {
            return;
        }
        switch (Constants.Current_Scene)
        {
            case Constants.Android_Scene.STORE_GUNUPGRADE:
                Constants.Current_Scene = Constants.Android_Scene.STORE_SHIPUPGRADE;
                panelGunUpgrade.gameObject.SetActive(false);
                panelShipUpgrade.gameObject.SetActive(true);
                // The cost label follows whichever stat isHealthSelected currently picks, not
                // always health.
                txtHealthUpgradeCost.text = (isHealthSelected ? getHealthCost() : getVoltCost()).ToString();
                Debug.Log("1SN");

                break;

            case Constants.Android_Scene.STORE_SHIPUPGRADE:
                Constants.Current_Scene = Constants.Android_Scene.STORE_SPECIALUPGRADE;
                panelShipUpgrade.gameObject.SetActive(false);
                panelSpecialUpgrade.gameObject.SetActive(true);
                panelGunUpgrade.gameObject.SetActive(false);
                // Nested choice: the shield cost if isShield is set, otherwise the air strike cost
                // if isAirStrike is set, otherwise the laser cost.
                txtSpecialUpgradeCost.text = (isShield ? getInvulCost() : isAirStrike ? getAirCost() : getLaserCost()).ToString();
                Debug.Log("2SN");
                break;

            case Constants.Android_Scene.STORE_SPECIALUPGRADE:
                onPlayPressed();
                Debug.Log("3SN");
                break;
        }
    }

    /// <summary>
    /// Steps back: gun to main, ship to gun, special to ship. As in onNext, nothing changes from
    /// the main panel or while the tutorial object is active.
    /// </summary>
    void onPrev()
    {
        if (storeTutorial != null && storeTutorial.activeSelf)
        {
            return;
        }
        switch (Constants.Current_Scene)
        {
            case Constants.Android_Scene.STORE_GUNUPGRADE:
                Constants.Current_Scene = Constants.Android_Scene.STORE;
                panelGunUpgrade.gameObject.SetActive(false);
                panelMain.gameObject.SetActive(true);
                panelSpecialUpgrade.SetActive(false);
                Debug.Log("1SP");

                break;

            case Constants.Android_Scene.STORE_SHIPUPGRADE:
                Constants.Current_Scene = Constants.Android_Scene.STORE_GUNUPGRADE;
                panelShipUpgrade.gameObject.SetActive(false);
                panelGunUpgrade.gameObject.SetActive(true);
                panelSpecialUpgrade.SetActive(false);
                txtGunDamageCost.text = getGunDamagePrice(gunMoveCounter + 1).ToString();
                Debug.Log("2SP");



                break;

            case Constants.Android_Scene.STORE_SPECIALUPGRADE:
                Constants.Current_Scene = Constants.Android_Scene.STORE_SHIPUPGRADE;
                panelSpecialUpgrade.SetActive(false);
                panelShipUpgrade.SetActive(true);
                txtHealthUpgradeCost.text = (isHealthSelected ? getHealthCost() : getVoltCost()).ToString();
                Debug.Log("3SP");
                break;
        }
    }

    /// <summary>
    /// A stored 0 means health was never bought, which gives the base price of 100. Otherwise the
    /// price is ceil(last price × 1.2); a stored 173 gives ceil(207.6) = 208. Nothing is stored
    /// here, because onHealthUpgradePressed stores the price only after payment.
    /// </summary>
    public int getHealthCost()
    {
        int healthPrice = PreferenceManager.getHealhPrice();
        Debug.Log("Price" + healthPrice);
        if (healthPrice == 0)
        {
            healthPrice = 100;
            return healthPrice;
        }
        float newPrice = Mathf.Ceil(healthPrice * 1.2f);

        return (int)newPrice;
    }

    /// <summary>
    /// The base is 7 coins, and each later price is the last one × 1.15, rounded up: 7, then
    /// ceil(8.05) = 9, then ceil(10.35) = 11.
    /// </summary>
    public int getVoltCost()
    {
        int voltPrice = PreferenceManager.getVoltPrice();
        Debug.Log("Price" + voltPrice);
        if (voltPrice == 0)
        {
            voltPrice = 7;
            return voltPrice;
        }
        float newPrice = Mathf.Ceil(voltPrice * 1.15f);

        return (int)newPrice;
    }


    /// <summary>
    /// Same rule with a base of 9 and a factor of 1.2: 9, then ceil(10.8) = 11, then ceil(13.2) =
    /// 14.
    /// </summary>
    public int getInvulCost()
    {
        int invulPrice = PreferenceManager.getShieldPrice();
        if (invulPrice == 0)
        {
            invulPrice = 9;
            return invulPrice;
        }
        float newPrice = Mathf.Ceil(invulPrice * 1.2f);

        return (int)newPrice;
    }

    /// <summary>
    /// Base 11 and factor 1.19: 11, then ceil(13.09) = 14, then ceil(16.66) = 17.
    /// </summary>
    public int getAirCost()
    {
        int airPrice = PreferenceManager.getAirStrikePrice();
        Debug.Log("Price" + airPrice);
        if (airPrice == 0)
        {
            airPrice = 11;
            return airPrice;
        }
        float newPrice = Mathf.Ceil(airPrice * 1.19f);

        return (int)newPrice;
    }

    /// <summary>
    /// Base 13 and factor 1.18: 13, then ceil(15.34) = 16, then ceil(18.88) = 19. The last price is
    /// read through the rocket key that the laser upgrade writes.
    /// </summary>
    public int getLaserCost()
    {
        int laserPrice = PreferenceManager.getrocketPrice();
        Debug.Log("Price" + laserPrice);
        if (laserPrice == 0)
        {
            laserPrice = 13;
            return laserPrice;
        }
        float newPrice = Mathf.Ceil(laserPrice * 1.18f);

        return (int)newPrice;
    }

    /// <summary>
    /// The step grows with the level: levels below 6 (negatives included) give 2, levels 6 to 11
    /// give 3, and level 12 and up give 4.
    /// </summary>
    int getPowerCoinStep(int powerLevel)
    {
        if (powerLevel >= 12)
            return 4;
        if (powerLevel >= 6)
            return 3;
        return 2;
    }


    /// <summary>
    /// Only ids 1 to 4 have a stored reload time; any other id returns -1.
    /// </summary>
    public float getReloadTime(int id)
    {
        if (id == 1)
        {
            return PreferenceManager.getAirGunReloadTime1();
        }
        else if (id == 2)
        {
            return PreferenceManager.getAirGunReloadTime2();
        }
        else if (id == 3)
        {
            return PreferenceManager.getAirGunReloadTime3();
        }
        else if (id == 4)
        {
            return PreferenceManager.getAirGunReloadTime4();
        }

        return -1f;
    }

    /// <summary>
    /// The ids are tested with separate ifs, but at most one can match, and any id outside 1 to 4
    /// changes nothing.
    /// </summary>
    public void upgradeReloadTime(int id)
    {
        if (id == 1)
        {
            PreferenceManager.upgradeAirGunReloadTime1();
        }
        if (id == 2)
        {
            PreferenceManager.upgradeAirGunReloadTime2();
        }
        if (id == 3)
        {
            PreferenceManager.upgradeAirGunReloadTime3();
        }
        if (id == 4)
        {
            PreferenceManager.upgradeAirGunReloadTime4();
        }
    }

    /// <summary>
    /// Places the gun's damage inside its min–max range as a fraction. For example, min 10, max 30
    /// and damage 14 give (14 − 10) / 20 = 0.2. The arrays are indexed by id − 1, so id must be
    /// one-based.
    /// </summary>
    public void updateDamageBar(int id)
    {
        float levelGunMinDamage = STATCONSTANTS.GunMinDamage[id - 1];
        float levelGunMaxDamage = STATCONSTANTS.GunMaxDamage[id - 1];
        float gunDamage = PreferenceManager.getGunDamage(id);
        float percentage = (gunDamage - levelGunMinDamage) / (levelGunMaxDamage - levelGunMinDamage);
    }

    public int getGunUpgradePrice(int id)
    {
        // The price rises as the reload time drops below its maximum: base + (maxReload − current)
        // × step, truncated by the int cast. With base 50, max 2, current 1.5 and step 40, that is
        // 50 + 0.5 × 40 = 70.
        return (int)(STATCONSTANTS.GunRateBasePrice[id - 1] + ((STATCONSTANTS.GunMaxReloadTime[id - 1] - getReloadTime(id)) * STATCONSTANTS.GunRatePriceStep[id - 1]));
    }

    /// <summary>
    /// Uses the same rule as the other costs, growing from the last price paid, but takes each
    /// gun's base price and factor from STATCONSTANTS at id − 1. It takes the one-based id, and a
    /// stored 0 gives the base price.
    /// </summary>
    public int getGunDamagePrice(int id)
    {
        int GunPrice = PreferenceManager.getGunPrice(id);
        Debug.Log("Price" + GunPrice);
        if (GunPrice == 0)
        {
            GunPrice = STATCONSTANTS.GunDamageBasePrice[id - 1];
            return GunPrice;
        }
        float newPrice = Mathf.Ceil(GunPrice * STATCONSTANTS.GunDamagePriceStep[id - 1]);

        return (int)newPrice;
    }

    /// <summary>
    /// Takes the zero-based index: the STATCONSTANTS arrays are read at id, and the saved damage at
    /// id + 1. One step is (max − min) / TotalGunUpgrades. With min 10, max 30 and 10 upgrades a
    /// step is 2, so a saved damage of 14 shows 16 as next.
    /// </summary>
    float getGunDamageLevel(int id)
    {
        float levelGunMinDamage = STATCONSTANTS.GunMinDamage[id];
        float levelGunMaxDamage = STATCONSTANTS.GunMaxDamage[id];
        float upgradeVolume = (levelGunMaxDamage - levelGunMinDamage) / STATCONSTANTS.TotalGunUpgrades;
        return upgradeVolume + PreferenceManager.getGunDamage(id + 1);
    }

    /// <summary>
    /// Gives the same step as getGunDamageLevel without adding the current damage; this is the
    /// amount passed to upgradeGunDamage.
    /// </summary>
    float getGunDamageUpdate(int id)
    {
        float levelGunMinDamage = STATCONSTANTS.GunMinDamage[id];
        float levelGunMaxDamage = STATCONSTANTS.GunMaxDamage[id];
        float upgradeVolume = (levelGunMaxDamage - levelGunMinDamage) / STATCONSTANTS.TotalGunUpgrades;
        return upgradeVolume;
    }

    public int getGunCapacityPrice(int id)
    {
        int levelGunMinCapacity = STATCONSTANTS.GunMinCapacity[id - 1];
        int levelGunMaxCapacity = STATCONSTANTS.GunMaxCapacity[id - 1];
        int gunCapacity = PreferenceManager.getGunCapacity(id);
        // percentage here is a fraction of the maximum capacity, not a 0–100 value. Capacity 50 of
        // a maximum 100 gives 0.5, so with base 200 and step 100 the price is ceil(200 + 50) =
        // 250.
        float percentage = (float)gunCapacity / (float)levelGunMaxCapacity;
        float newPrice = Mathf.Ceil(STATCONSTANTS.GunCapacityBasePrice[id - 1] + (percentage * STATCONSTANTS.GunCapacityPriceStep[id - 1]));

        return (int)newPrice;
    }

    public int getGunReloadPrice(int id)
    {
        float levelGunMaxReloadTime = STATCONSTANTS.GunMaxReloadTime[id - 1];
        float levelGunMinReloadTime = STATCONSTANTS.GunMinReloadTime[id - 1];
        float gunReload = getReloadTime(id);
        // Unlike getGunCapacityPrice, the value from Methods.getPercentage is multiplied by 100
        // before the step is applied.
        float percentage = 100.0f * Methods.getPercentage(levelGunMinReloadTime, levelGunMaxReloadTime, gunReload);
        float newPrice = Mathf.Ceil(STATCONSTANTS.GunRateBasePrice[id - 1] + (percentage * STATCONSTANTS.GunRatePriceStep[id - 1]));

        return (int)newPrice;
    }

    /// <summary>
    /// Shows the capacity and damage max badges for the given one-based id. Full capacity also
    /// hides GunUpgradePanel, while full damage only shows its badge.
    /// </summary>
    void gunFullyUpgraded(int id)
    {
        if (PreferenceManager.getGunCapacity(id) >= STATCONSTANTS.GunMaxCapacity[id - 1])
        {
            fullyUpgradedCapacity.SetActive(true);
            GunUpgradePanel.SetActive(false);
        }
        else fullyUpgradedCapacity.SetActive(false);
        if (PreferenceManager.getGunDamage(id) >= STATCONSTANTS.GunMaxDamage[id - 1])
        {
            fullyUpgradedDamage.SetActive(true);

        }
        else fullyUpgradedDamage.SetActive(false);
        firstGunFullyUpgraded();
        fullyUpgradedAllGuns();
    }

    /// <summary>
    /// The tween flag is set first, so most handlers return until startLevelCode clears it. Energy
    /// is consumed before the animation. The bar's y scale is pulsed to 3 and back in a ping-pong
    /// that repeats twice, and then reduceEnergyBar runs.
    /// </summary>
    void tweenPlay()
    {
        Debug.Log("TweenPplay");
        Debug.Log("Energy Tween Started");
        Constants.isEnergyBarTweening = true;
        topBar.energyBarUpdate(false);
        EnergyHandler.Instance.consumeEnergyForLevel();
        Vector3 tempLocalScale = topBar.energyBar.transform.localScale;
        LeanTween.scale(topBar.energyBar, new Vector3(tempLocalScale.x, 3f, tempLocalScale.z), 0.25f).setRepeat(2).setLoopPingPong().setOnComplete(reduceEnergyBar);
        Debug.Log("tween startedbar");
    }

    void reduceEnergyBar()
    {
        Debug.Log("reduce energy bar");
        // The x scale becomes the remaining energy fraction reported by EnergyHandler, and y and z
        // return to 1. The bar shrinks over 0.5 seconds.
        Vector3 tempLocalScale = new Vector3(EnergyHandler.GetInstance().getEnergyInPercent(), 1f, 1f);
        LeanTween.scale(topBar.energyBar, tempLocalScale, 0.5f).setOnComplete(startLevelCode);
    }

    /// <summary>
    /// Last step of the play chain. The flag is cleared and the top bar's energy display refreshed
    /// before OnStorePlayPressed listeners run and LoadingScene loads.
    /// </summary>
    void startLevelCode()
    {
        Constants.isEnergyBarTweening = false;
        Debug.Log("Energy tween : " + Constants.isEnergyBarTweening);
        topBar.energyBarUpdate(true);
        if (OnStorePlayPressed != null)
        {
            OnStorePlayPressed();
        }
        Constants.Current_Scene = Constants.Android_Scene.LOADING;
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// A full energy refill costs 10 coins; without them, the gems dialog opens for 10 instead. The
    /// warning dialog closes in either case.
    /// </summary>
    void EnergyWarningDialogYesButtonCallback()
    {
        if (PreferenceManager.getPlayerCoins() >= 10)
        {
            EnergyHandler.Instance.fillFullEnergy();
            PreferenceManager.decrementPlayerCoins(10);
            topBar.updateCashAndGems();
        }
        else
        {
            Constants.beforePlusScene = Constants.Current_Scene;
            topBar.showGemsDirect(10);
        }
        EnergyWarningDialog.SetActive(false);
    }

    void EnergyWarningDialogCancelButtonCallback()
    {
        EnergyWarningDialog.SetActive(false);
    }

    /// <summary>
    /// Gun id 1 counts as fully upgraded only when both its capacity and its damage have reached
    /// the maxima stored at index 0.
    /// </summary>
    void firstGunFullyUpgraded()
    {
        int id = 1;
        bool isGunCapacityFullyUpgraded = PreferenceManager.getGunCapacity(id) >= STATCONSTANTS.GunMaxCapacity[id - 1];
        bool isGunDamageFullyUpgraded = PreferenceManager.getGunDamage(id) >= STATCONSTANTS.GunMaxDamage[id - 1];
        if (isGunCapacityFullyUpgraded && isGunDamageFullyUpgraded)
        {
        }
    }

    void fullyUpgradedAllGuns()
    {
        // check ends true only when every gun from 1 to TOTAL_GUNS has both capacity and damage at
        // their maximum. The first gun short of either sets it to false and stops the loop. If
        // TOTAL_GUNS is below 1, the loop never runs and check stays false.
        bool check = false;
        for (int id = 1; id <= STATCONSTANTS.TOTAL_GUNS; id++)
        {
            bool isGunCapacityFullyUpgraded = PreferenceManager.getGunCapacity(id) >= STATCONSTANTS.GunMaxCapacity[id - 1];
            bool isGunDamageFullyUpgraded = PreferenceManager.getGunDamage(id) >= STATCONSTANTS.GunMaxDamage[id - 1];
            if (isGunCapacityFullyUpgraded && isGunDamageFullyUpgraded)
            {
                check = true;
            }
            else
            {
                check = false;
                break;
            }
        }
        if (check)
        {
        }
    }
}
