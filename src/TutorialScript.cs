/*
 * Runs the first-play tutorial as a chain of paused dialogs, driven by delayed Invoke calls and
 * gameplay events. OnEnable either deactivates the object when the tutorial has already been shown
 * or schedules showWelcome, which subscribes to kill, shield, missile, zoom and fire events. Each
 * show step pauses the HUD and enables the button it teaches. The matching event or continue
 * handler resumes play and schedules the next step. After the fourth kill the tutorial is marked
 * shown, and continuing hands the level end to the spawn manager.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

    public PlayerScript player;
    public HudScript hud;
    public GameObject bg;
    public GameObject welcomeDialog;
    public GameObject moveDialog;
    public GameObject tutorialCompleteDialog;
    public GameObject instructionDialogue;
    public GameObject missileDialog;
    public GameObject instructionArrow;
    public GameObject missileArrow;
    public GameObject zoomPanel;
    public GameObject zoomArrow;
    public GameObject MovementArrow;
    public GameObject zoomOutPanel;
    public GameObject btnAirstrike;
    public GameObject btnInVul;
    public GameObject btnMines;
    public GameObject btnZoom;
    public GameObject BtnFire;
    public GameObject btnTorpedo;
    public GameObject btnHealthUp;
    public GameObject btnPowerUp;
    public GameObject tutorial2Dialog;
    public GameObject paratrooperDialog;
    public GameObject paraArrows;

    /// <summary>
    /// Found by tag in OnEnable and set only when the tutorial is still to be played.
    /// </summary>
    EnemySpawnManager spawnManager;
    int killCounter = 0;
    readonly int TOTAL_ENEMIES = 4;
    float SECOND_WAVE_DELAY = 3f;
    float MISSILE_DIALOG_DELAY = 3f;
    public AudioSource alarmSound;
    public MoveHeli heliMove;

    // Use this for initialization
    void Start() {
    }

    void OnEnable() {
        if (!PreferenceManager.getGameTutorialShowin()) {
            spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
            // Handlers are subscribed in showWelcome, not here, so no gameplay event reaches this
            // script before the welcome dialog appears.
            Invoke("showWelcome", 1f);

        } else
            gameObject.SetActive(false);
    }

    void showWelcome() {
        welcomeDialog.SetActive(true);
        hud.OnPausePressed();
        disableAllBtns();
        EnemyScript.OnEnemyKilled += EnemyKilled;
        HudScript.OnShieldPressed += OnShieldCompleted;
        HudScript.OnMissilePressed += OnMissileFired;
        MouseLook.OnZoomPressed += onZoomIn;
        MouseLook.OnZoomUPPressed += onZoomOut;
        MouseLook.OnFirePressed += onFire;
        // EnemyKilled ends the tutorial on the fourth kill, so both remaining-enemy counters start
        // at that number.
        LMC.g_enemyUnitsRemaining = TOTAL_ENEMIES;
        Constants.totalEnemies = TOTAL_ENEMIES;
    }

    /// <summary>
    /// Runs whenever the object is deactivated, including when OnEnable skips the tutorial and when
    /// onTutorialContinuePressed finishes it. This removes every handler added in showWelcome.
    /// </summary>
    void OnDisable() {
        EnemyScript.OnEnemyKilled -= EnemyKilled;
        HudScript.OnShieldPressed -= OnShieldCompleted;
        HudScript.OnMissilePressed -= OnMissileFired;
        MouseLook.OnZoomPressed -= onZoomIn;
        MouseLook.OnZoomUPPressed -= onZoomOut;
        MouseLook.OnFirePressed -= onFire;
    }

    void showTutorialTwo() {
        hud.OnPausePressed();
        tutorial2Dialog.SetActive(true);
    }

    void onTutorial2DialogPressed() {
        enableAllBtns();
        tutorial2Dialog.SetActive(false);
        hud.OnResumePressed();
        bg.SetActive(false);
    }
    #region Movement

    /// <summary>
    /// All buttons stay disabled after the welcome. showMovementDialog follows after
    /// MISSILE_DIALOG_DELAY, which is 3 seconds.
    /// </summary>
    public void OnWelcomeContinuePressed() {
        hud.OnResumePressed();
        welcomeDialog.SetActive(false);
        bg.SetActive(false);
        hud.onStoreClosed();
        disableAllBtns();
        Invoke("showMovementDialog", MISSILE_DIALOG_DELAY);
    }

    #endregion
    #region Zoom

    public void showZoomDialogue() {
        hud.OnPausePressed();
        zoomPanel.SetActive(true);
        zoomArrow.SetActive(true);
        // The zoom button's collider is re-enabled so the player can answer the prompt, and
        // onZoomIn disables it again.
        btnZoom.collider.enabled = true;
        // The arrow ping-pongs 50 units down and back every 0.2 seconds. setUseEstimatedTime runs
        // the tween on unscaled time.
        LeanTween.moveY(zoomArrow, zoomArrow.transform.position.y - 50, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
        spawnManager.spawnTutorialEnemy(0);
    }
    public void showZoomOutDialogue() {
        hud.OnPausePressed();
        zoomOutPanel.SetActive(true);
        zoomArrow.SetActive(true);
        btnZoom.collider.enabled = true;
        LeanTween.moveY(zoomArrow, zoomArrow.transform.position.y - 50, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
    }

    #endregion
    #region Movement
    public void showMovementDialog() {

        hud.enemyhealthBarsVisible(false);
        Methods.playSound(alarmSound);
        bg.SetActive(true);
        moveDialog.SetActive(true);
        hud.OnPausePressed();
    }

    public void OnTouchContinuePressed() {
        bg.SetActive(false);
        moveDialog.SetActive(false);
        // Unlocks movement and the fire button. The first shot, handled in onFire, leads on to the
        // zoom step.
        player.controlScript.isMovementDisabled = false;
        hud.OnResumePressed();
        hud.enemyhealthBarsVisible(true);
        MovementArrow.SetActive(true);
        // Unlike the zoom arrow, this tween targets the absolute x of 150 rather than an offset
        // from the current position.
        LeanTween.moveX(MovementArrow, 150, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
        BtnFire.collider.enabled = true;
    }
    #endregion
    #region Spawn Enemies
    public void spawnEnemiesForTutorial() {
    }

    #endregion
    void EnemyKilled() {
        killCounter++;

        // Kill 1 schedules the zoom-out prompt after 1 second. Kill 2 drops two paratroopers and
        // shows their dialog 4 seconds later. Kill 3 does nothing, and kill 4 opens the completion
        // dialog after 2 seconds. Later kills match no case.
        switch (killCounter) {
            case 1:
                Invoke("showZoomOutDialogue", 1f);
                break;
            case 2:
                spawnManager.paratrooperDropper.drop(2);
                Invoke("showParatrooperDialog", 4f);
                break;
            case 3:
                break;
            case 4:
                Invoke("showTutorialCompleteDialog", 2f);
                break;

        }
    }

    void showParatrooperDialog() {
        hud.OnPausePressed();
        bg.SetActive(true);
        LeanTween.moveY(paraArrows, paraArrows.transform.position.y + 50, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
        paratrooperDialog.SetActive(true);
    }

    void OnParaContinue() {
        hud.OnResumePressed();
        bg.SetActive(false);
        paratrooperDialog.SetActive(false);
    }

    void showKillShotDialog() {
    }

    void OnKillShotContinuePressed() {
    }


    void onZoomIn() {
        hud.OnResumePressed();
        // The arrow's bob is stopped, as the zoom-out step starts a new one on the same arrow.
        LeanTween.cancel(zoomArrow);
        zoomArrow.SetActive(false);
        zoomPanel.SetActive(false);
        btnZoom.collider.enabled = false;
    }

    /// <summary>
    /// Zooming out leads to the shield step 4 seconds later.
    /// </summary>
    void onZoomOut() {
        hud.OnResumePressed();
        zoomArrow.SetActive(false);
        zoomOutPanel.SetActive(false);
        Invoke("showShieldDialog", 4);
        btnZoom.collider.enabled = false;
    }

    /// <summary>
    /// Guards onFire so that only the first shot schedules the zoom prompt. Later shots just hide
    /// the movement arrow.
    /// </summary>
    bool zoomDialogShown = false;
    void onFire() {
        MovementArrow.SetActive(false);
        if (!zoomDialogShown) {
            zoomDialogShown = true;
            Invoke("showZoomDialogue", 3f);
        }
    }

    /// <summary>
    /// Using the shield disables its button again and brings the second wave after
    /// SECOND_WAVE_DELAY. The missile prompt follows after a further MISSILE_DIALOG_DELAY, so it
    /// appears 3 s + 3 s = 6 seconds after the shield.
    /// </summary>
    void OnShieldCompleted() {
        enableCollider(btnInVul, false);
        instructionDialogue.SetActive(false);
        instructionArrow.SetActive(false);
        hud.OnResumePressed();
        Invoke("spawnSecondWave", SECOND_WAVE_DELAY);
    }

    void spawnSecondWave() {
        spawnManager.spawnTutorialEnemy(3);
        Invoke("missileDialogShow", MISSILE_DIALOG_DELAY);
    }

    void missileDialogShow() {
        hud.enemyhealthBarsVisible(false);
        // This step enables btnMines, and OnMissileFired disables it once HudScript reports a
        // missile.
        enableCollider(btnMines, true);
        bg.SetActive(false);
        missileDialog.SetActive(true);
        missileArrow.SetActive(true);
        LeanTween.moveX(missileArrow, missileArrow.transform.position.x - 50, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
        hud.OnPausePressed();
    }

    void OnMissileFired() {
        enableCollider(btnMines, false);
        hud.enemyhealthBarsVisible(true);
        missileDialog.SetActive(false);
        missileArrow.SetActive(false);
        hud.OnResumePressed();
    }

    public void showShieldDialog() {
        enableCollider(btnInVul, true);
        bg.SetActive(false);
        instructionDialogue.SetActive(true);
        instructionArrow.SetActive(true);
        LeanTween.moveX(instructionArrow, 250, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
        hud.OnPausePressed();
    }

    public void OnRojerThat() {
        hud.OnResumePressed();
        instructionArrow.SetActive(false);
        instructionDialogue.SetActive(false);
    }
    #region Tutrial Complete

    public void showTutorialCompleteDialog() {
        bg.SetActive(true);
        // The tutorial is marked shown as soon as this dialog opens, so OnEnable skips it next
        // time even if continue is never pressed.
        PreferenceManager.setGameTutorialShown();
        hud.OnPausePressed();
        tutorialCompleteDialog.SetActive(true);
    }

    public void onTutorialContinuePressed() {
        bg.SetActive(false);
        hud.OnResumePressed();
        tutorialCompleteDialog.SetActive(false);
        gameObject.SetActive(false);
        PreferenceManager.setGameTutorialShown();
        // lvlComplete is scheduled for one second later. It stops the alarm that
        // showMovementDialog started and ends the level through the spawn manager.
        Invoke("lvlComplete", 1f);
        enableAllBtns();
    }

    public void lvlComplete() {
        Methods.stopSound(alarmSound);
        spawnManager.tutorialLevelComplete();
    }


    #endregion

    /// <summary>
    /// Buttons are blocked by disabling their colliders, which leaves them visible.
    /// </summary>
    void disableAllBtns() {
        enableCollider(btnInVul, false);
        enableCollider(btnMines, false);
        enableCollider(btnHealthUp, false);
        enableCollider(btnPowerUp, false);
        enableCollider(btnAirstrike, false);
        enableCollider(btnZoom, false);
        enableCollider(BtnFire, false);
        enableCollider(btnTorpedo, false);
    }

    public void enableAllBtns() {
        enableCollider(btnInVul, true);
        enableCollider(btnMines, true);
        enableCollider(btnHealthUp, true);
        enableCollider(btnPowerUp, true);
        enableCollider(btnAirstrike, true);
        enableCollider(btnZoom, true);
        enableCollider(BtnFire, true);
        enableCollider(btnTorpedo, true);
    }

    /// <summary>
    /// Each button must carry a Collider. Otherwise the collider property is null and this line
    /// throws.
    /// </summary>
    void enableCollider(GameObject btn, bool flag) {
        btn.collider.enabled = flag;
    }
}
