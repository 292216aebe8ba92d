/*
 * Wraps PlayerPrefs in typed helpers: every read passes its default, and every write goes straight
 * to the store. Counters go through addInt, which reads with the same default a missing key would
 * return, so the first increment starts from the new-install value instead of zero. Booleans are
 * stored as ints, 1 for on and 0 for off. Per-item keys append a 1-based item number to a fixed
 * prefix, and that number minus one indexes the matching STATCONSTANTS table for the default.
 */
using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs so it stays between runs. Each value has one key,
/// the member's noun without get/set (getPlayerCoins: "PlayerCoins"); a getter and setter whose
/// names differ share the key. A missing key gives the value of a new install: level 1, 500 cash,
/// 10 coins, health and power 100, gun 1 unlocked and selected, power levels 1, prices 0 (nothing
/// bought yet) and every flag off.
/// </summary>
public static class PreferenceManager {

	const int NEW_INSTALL_CASH = 500;
	const int NEW_INSTALL_COINS = 10;
	/// <summary>
	/// The air strike, shield and laser levels all start from this value, and their upgrades add to
	/// it from the same base.
	/// </summary>
	const int FIRST_POWER_LEVEL = STATCONSTANTS.LV_POWER_PRIMARY;

	static int getInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	static void setInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	/// <summary>
	/// This reads, adds and writes with no bounds. With 10 coins, decrementPlayerCoins(15) stores
	/// -5, and adding 5 to a missing key stores defaultValue + 5.
	/// </summary>
	static void addInt(string key, int defaultValue, int amount) {
		setInt(key, getInt(key, defaultValue) + amount);
	}

	static float getFloat(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	static void setFloat(string key, float value) {
		PlayerPrefs.SetFloat(key, value);
	}

	/// <summary>
	/// Any stored value other than 1 reads as off, including a missing key.
	/// </summary>
	static bool getFlag(string key) {
		return getInt(key, 0) == 1;
	}

	static void setFlag(string key, bool value) {
		setInt(key, value ? 1 : 0);
	}

	#region Progress

	public static int getLevelNumber() {
		return getInt("LevelNumber", 1);
	}

	public static void setLevelNumber(int level) {
		setInt("LevelNumber", level);
	}

	public static int getXpLevel() {
		return getInt("XpLevel", 0);
	}

	/// <summary>
	/// Adds one on each call and starts from 0 on a new install, so the first call stores 1.
	/// </summary>
	public static void incrementXpLevel() {
		addInt("XpLevel", 0, 1);
	}

	public static int getPlayerXP() {
		return getInt("PlayerXP", 0);
	}

	/// <summary>
	/// Adds the XP just earned.
	/// </summary>
	public static void updatePlayerXP(int earnedXp) {
		addInt("PlayerXP", 0, earnedXp);
	}

	#endregion

	#region Currencies

	public static int getPlayerCoins() {
		return getInt("PlayerCoins", NEW_INSTALL_COINS);
	}

	public static void incrementPlayerCoins(int coins) {
		addInt("PlayerCoins", NEW_INSTALL_COINS, coins);
	}

	public static void decrementPlayerCoins(int coins) {
		// Passes the negated amount to addInt, so a negative argument adds coins instead.
		addInt("PlayerCoins", NEW_INSTALL_COINS, -coins);
	}

	public static int getPlayerCash() {
		return getInt("PlayerCash", NEW_INSTALL_CASH);
	}

	public static void incrementPlayerCash(int cash) {
		addInt("PlayerCash", NEW_INSTALL_CASH, cash);
	}

	public static void decrementPlayerCash(int cash) {
		addInt("PlayerCash", NEW_INSTALL_CASH, -cash);
	}

	#endregion

	#region Ship

	public static int getPlayeHealth() {
		// The cast to int drops any fraction of the maximum, and UpdatePlayerHealth starts from
		// the same truncated value.
		return getInt("PlayerHealth", (int)STATCONSTANTS.MAX_HEALTH);
	}

	public static void UpdatePlayerHealth(int amount) {
		addInt("PlayerHealth", (int)STATCONSTANTS.MAX_HEALTH, amount);
	}

	public static int getPlayePower() {
		return getInt("PlayerPower", (int)STATCONSTANTS.MAX_POWER);
	}

	public static void UpdatePlayerPower(int amount) {
		addInt("PlayerPower", (int)STATCONSTANTS.MAX_POWER, amount);
	}

	#endregion

	#region Guns

	public static int getSelectedGun() {
		return getInt("SelectedGun", 1);
	}

	public static void setSelectedGun(int id) {
		setInt("SelectedGun", id);
	}

	public static bool getIsGunUnLocked(int id) {
		// Gun 1 reads as unlocked when no key is stored, and every other id reads as locked until
		// setIsGunUnLocked(id, true) stores 1. The value is stored as an ordinary flag, so gun 1
		// can also be locked.
		return getInt("IsGunUnLocked" + id, id == 1 ? 1 : 0) == 1;
	}

	public static void setIsGunUnLocked(int id, bool unlocked) {
		setFlag("IsGunUnLocked" + id, unlocked);
	}

	public static float getGunDamage(int id) {
		// The id is 1-based, so gun 1 defaults to GunMinDamage[0]. The default is evaluated before
		// PlayerPrefs is read, so an id outside the table throws even when the key exists.
		return getFloat("GunDamage" + id, STATCONSTANTS.GunMinDamage[id - 1]);
	}

	public static void upgradeGunDamage(int id, float amount) {
		// Stores the current damage plus the amount. For example, the first upgrade of gun 2 by 5
		// stores GunMinDamage[1] + 5.
		setFloat("GunDamage" + id, getGunDamage(id) + amount);
	}

	/// <summary>
	/// The last price paid for a damage upgrade of the gun; 0 means none bought yet.
	/// </summary>
	public static int getGunPrice(int id) {
		return getInt("GunDamagePrice" + id, 0);
	}

	public static void setGunDamagePrice(int id, int price) {
		setInt("GunDamagePrice" + id, price);
	}

	public static int getGunCapacity(int id) {
		return getInt("GunCapacity" + id, STATCONSTANTS.GunMinCapacity[id - 1]);
	}

	static float getReloadTime(int n) {
		return getFloat("AirGunReloadTime" + n, STATCONSTANTS.GunMaxReloadTime[n - 1]);
	}

	// Each upgrade saves one step of reload time, down to the gun's minimum.
	static void upgradeReloadTime(int n) {
		// The result is clamped at the gun's minimum. With a step of 0.1, a stored 1.0 and a
		// minimum of 0.95, the upgrade stores 0.95, and every later upgrade keeps storing 0.95.
		float time = Mathf.Max(getReloadTime(n) - STATCONSTANTS.rateOfFireStep, STATCONSTANTS.GunMinReloadTime[n - 1]);
		setFloat("AirGunReloadTime" + n, time);
	}

	/// <summary>
	/// Each numbered getter and upgrader shares one key per gun number, so getAirGunReloadTime2
	/// reads what upgradeAirGunReloadTime2 wrote, starting from GunMaxReloadTime[1].
	/// </summary>
	public static float getAirGunReloadTime1() { return getReloadTime(1); }
	public static float getAirGunReloadTime2() { return getReloadTime(2); }
	public static float getAirGunReloadTime3() { return getReloadTime(3); }
	public static float getAirGunReloadTime4() { return getReloadTime(4); }

	public static void upgradeAirGunReloadTime1() { upgradeReloadTime(1); }
	public static void upgradeAirGunReloadTime2() { upgradeReloadTime(2); }
	public static void upgradeAirGunReloadTime3() { upgradeReloadTime(3); }
	public static void upgradeAirGunReloadTime4() { upgradeReloadTime(4); }

	/// <summary>
	/// The defaults index baseGunRate from 0, so rate 1 reads baseGunRate[0].
	/// </summary>
	public static int getAirGunRate1() { return getInt("AirGunRate1", STATCONSTANTS.baseGunRate[0]); }
	public static int getAirGunRate2() { return getInt("AirGunRate2", STATCONSTANTS.baseGunRate[1]); }
	public static int getAirGunRate3() { return getInt("AirGunRate3", STATCONSTANTS.baseGunRate[2]); }
	public static int getAirGunRate4() { return getInt("AirGunRate4", STATCONSTANTS.baseGunRate[3]); }

	#endregion

	#region Special powers

	public static int getAirStrikeLevel() {
		return getInt("AirStrikeLevel", FIRST_POWER_LEVEL);
	}

	public static void upgradeAirStrikeLevel(int levels) {
		// Levels are added, not set. Upgrading from the first level by 2 stores FIRST_POWER_LEVEL
		// + 2, and a negative count lowers the level.
		addInt("AirStrikeLevel", FIRST_POWER_LEVEL, levels);
	}

	/// <summary>
	/// The shield level.
	/// </summary>
	public static int getInvisiabilityLevel() {
		return getInt("InvisiabilityLevel", FIRST_POWER_LEVEL);
	}

	public static void upgradeInvisiabilityLevel(int levels) {
		addInt("InvisiabilityLevel", FIRST_POWER_LEVEL, levels);
	}

	public static int getLaserLevel() {
		return getInt("LaserLevel", FIRST_POWER_LEVEL);
	}

	public static void upgradeLaserLevel(int levels) {
		addInt("LaserLevel", FIRST_POWER_LEVEL, levels);
	}

	/// <summary>
	/// The HUD's laser button is its "mine", so the mines level is the laser level.
	/// </summary>
	public static int getMinesLevel() {
		return getLaserLevel();
	}

	#endregion

	#region Upgrade prices (the last price paid; 0 means none bought yet)

	public static int getHealhPrice() { return getInt("HealthPrice", 0); }
	public static void setHealthPrice(int price) { setInt("HealthPrice", price); }

	public static int getVoltPrice() { return getInt("VoltPrice", 0); }
	public static void setVoltPrice(int price) { setInt("VoltPrice", price); }

	public static int getShieldPrice() { return getInt("ShieldPrice", 0); }
	public static void setShieldPrice(int price) { setInt("ShieldPrice", price); }

	public static int getAirStrikePrice() { return getInt("AirStrikePrice", 0); }
	public static void setAirStrikePrice(int price) { setInt("AirStrikePrice", price); }

	// The laser price.
	public static int getrocketPrice() { return getInt("RocketPrice", 0); }
	public static void setRocketPrice(int price) { setInt("RocketPrice", price); }

	#endregion

	#region Tutorials

	public static bool getGameTutorialShowin() {
		return getFlag("GameTutorialShown");
	}

	public static void setGameTutorialShown() {
		setFlag("GameTutorialShown", true);
	}

	public static bool getStoreTutorialShown() {
		return getFlag("StoreTutorialShown");
	}

	public static void setStoreTutorialShowin() {
		setFlag("StoreTutorialShown", true);
	}

	#endregion

	#region Achievement counters

	// Counts soldier kills.
	public static int getKillShots() { return getInt("KillShots", 0); }
	public static void upgradeKillShots(int count) { addInt("KillShots", 0, count); }

	public static int getHeadShots() { return getInt("HeadShots", 0); }
	public static void upgradeHeadShots(int count) { addInt("HeadShots", 0, count); }

	public static int getUntouchable() { return getInt("Untouchable", 0); }
	public static void upgradeUntouchable(int count) { addInt("Untouchable", 0, count); }

	public static int GetBossKills() { return getInt("BossKills", 0); }
	public static void IncBossKills() { addInt("BossKills", 0, 1); }

	#endregion

	#region Flags

	// IsEnemey{spawn id + 1}: the new-unit banner of that enemy was shown.
	public static bool IsEnemey2 { get { return getFlag("IsEnemey2"); } set { setFlag("IsEnemey2", value); } }
	public static bool IsEnemey3 { get { return getFlag("IsEnemey3"); } set { setFlag("IsEnemey3", value); } }
	public static bool IsEnemey5 { get { return getFlag("IsEnemey5"); } set { setFlag("IsEnemey5", value); } }
	public static bool IsEnemey6 { get { return getFlag("IsEnemey6"); } set { setFlag("IsEnemey6", value); } }
	public static bool IsEnemey8 { get { return getFlag("IsEnemey8"); } set { setFlag("IsEnemey8", value); } }

	public static bool AdsRemoved { get { return getFlag("AdsRemoved"); } set { setFlag("AdsRemoved", value); } }
	public static bool HasLogIn { get { return getFlag("HasLogIn"); } set { setFlag("HasLogIn", value); } }
	public static bool HasRatedUs { get { return getFlag("HasRatedUs"); } set { setFlag("HasRatedUs", value); } }
	public static bool OneTimeOfferShown { get { return getFlag("OneTimeOfferShown"); } set { setFlag("OneTimeOfferShown", value); } }
	/// <summary>
	/// Stored as a plain int rather than a flag, so it can hold any number; a new install reads 0.
	/// </summary>
	public static int CurrentWeaponTryout { get { return getInt("CurrentWeaponTryout", 0); } set { setInt("CurrentWeaponTryout", value); } }

	#endregion
}
