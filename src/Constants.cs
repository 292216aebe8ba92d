using UnityEngine;

/// <summary>
/// Game-wide state shared by the scripts: the screen the player is on (it drives the back key),
/// per-level counters, flags and the tuning values that are not player progress. Player progress
/// lives in PreferenceManager.
/// </summary>
public static class Constants {

	public enum Android_Scene {
		SPLASH,
		MENU,
		LEVELSELECT,
		STORE,
		STORE_GUNUPGRADE,
		STORE_SHIPUPGRADE,
		STORE_SPECIALUPGRADE,
		STORE_CASHGEM_PANEL,
		STORE_CASHGEM_BUY,
		LOADING,
		GAMEPLAY,
		LEVELFAILCOMPLETE
	}

	/// <summary>
	/// Ships, planes and copters are vehicles, which is why VEHICLE is the first value (the default
	/// of a prefab that sets nothing).
	/// </summary>
	public enum EnemyType {
		VEHICLE,
		SOLDIER,
		GROUNDGUN,
		PARATROOPER
	}

	public enum WeaponType {
		MachineGun,
		StraightBigMachineGun,
		FollowBigMachineGun,
		StraightRocket,
		FollowRocket
	}

	public enum Medals {
		GOLD,
		SILVER,
		BRONZE
	}

	// Screens
	public static Android_Scene Current_Scene = Android_Scene.SPLASH;
	public static Android_Scene prevScene = Android_Scene.SPLASH;
	// The screen a top-up was opened from; the top bar puts Current_Scene back to it on close.
	public static Android_Scene beforePlusScene = Android_Scene.SPLASH;
	public static bool StoreFromMenu;
	public static bool LevelSwitchFromMenu;
	public static bool fromLevelComplete;
	public static bool isPlayerMoving;
	public static bool isIntro;

	// Per level
	public static int totalEnemies;
	public static int totalSpawn;
	public static int killBonus;
	public static int HeadShots;
	public static int HeadShotDamage = 10;
	public static int Bullet_Fired;
	public static int CURRENT_FIRES;
	public static int KillCountSoldiers;
	public static int KillCountMiniShip;
	public static int KillCountNavyShip;
	public static int KillCountAdmiralShip;
	public static int KillCountCopter;
	public static int KillCountSpitfire;
	public static int KillCountF22;
	public static int KillCountSubmarine;
	public static string NEW_UNIT_NAME = "";
	public static bool isBoss;
	public static bool isKillShot;
	public static bool isTutorialSpawningPaused;
	public static bool isGameOver;
	public static bool isGameLost;
	public static bool isGotHit;
	public static bool isZoom;
	public static bool ZoomPressed;
	// Only continuous fire deals damage in MouseLook, so it is on.
	public static bool isContinousFire = true;
	public static bool IsFirstTime;
	public static bool isEnergyBarTweening;
	public static bool isWeaponShowing;
	public static bool isWeaponTryOut;
	public static int PrevWeaponId = 1;
	public static bool isFromCashBought;
	// True when the top-up was opened for cash, false for coins.
	public static bool CashSelected;

	// Powers: damage dealt by the laser ("P_Explosion") and the air strike ("A_Explosion").
	public static int LASER_DAMAGE = 105;
	public static int AIRSTRIKE_DAMAGE = 25;
	// Air strike levels from which more planes and bombs fly.
	public static int LV_AIRSTRIKE_2 = 3;
	public static int LV_AIRSTRIKE_3 = STATCONSTANTS.LV_POWER_INTERMEDIATE;
	public static int LV_AIRSTRIKE_4 = STATCONSTANTS.LV_POWER_ADVANCED;

	public static readonly Vector3 V_TWO = new Vector3(2, 2, 2);
	// Seconds per kill of an ideal run (medals).
	public static int TIME_PER_KILL = 6;

	// The rate prompt shows on every SHOW_RATEUS_VALUE-th result screen.
	public static int RATEUS_COUNTER;
	public static int SHOW_RATEUS_VALUE = 3;

	// Analytics trails.
	public static string EventStringStore = "";
	public static string EventStringIAPStore = "IAPStore:";

	/// <summary>
	/// Looked up on every call: GameState outlives the scenes, so a kept reference would point at
	/// a destroyed HUD.
	/// </summary>
	public static HudScript getHud() {
		return Methods.getHud();
	}

	public static NewStoreScript getStore() {
		return Object.FindObjectOfType(typeof(NewStoreScript)) as NewStoreScript;
	}

	/// <summary>
	/// Clears the state of a run before the next scene; settings that outlive a run (rate-us
	/// counter, analytics trails) are kept.
	/// </summary>
	public static void reset() {
		totalEnemies = 0;
		totalSpawn = 0;
		killBonus = 0;
		HeadShots = 0;
		Bullet_Fired = 0;
		CURRENT_FIRES = 0;
		KillCountSoldiers = 0;
		KillCountMiniShip = 0;
		KillCountNavyShip = 0;
		KillCountAdmiralShip = 0;
		KillCountCopter = 0;
		KillCountSpitfire = 0;
		KillCountF22 = 0;
		KillCountSubmarine = 0;
		isKillShot = false;
		isBoss = false;
		isZoom = false;
		ZoomPressed = false;
		isPlayerMoving = false;
		isGameOver = false;
		isGameLost = false;
		isGotHit = false;
		isEnergyBarTweening = false;
		isWeaponShowing = false;
		isTutorialSpawningPaused = false;
		IsFirstTime = false;
		StoreFromMenu = false;
	}
}
