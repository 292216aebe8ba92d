/*
 * Holds the game's balance numbers as constants and read-only tables, and works out XP. Kills and
 * headshots become earned XP, the saved XP level sets the threshold for the next level, and
 * updateXpLevel raises the level when the saved XP reaches that threshold. The XP methods read and
 * write through PreferenceManager, so they reflect whatever is currently saved.
 */
using System;
using UnityEngine;

public class STATCONSTANTS
{
    public const int POWER_REFILL_PRICE = 1;

    // Player Health Price
    public const int HEALTH_REFILL_PRICE = 1;

    #region POWERS
    // Max power of the player.

    public const float MAX_POWER = 100f;

    // Values of additional power beyond the max power
    public const float MAX_HEALTH = 100f;
    public const int PRIMARY_POWER = 33;
    public const int INTERMEDIATE_POWER = 66;
    public const int ADVANCED_POWER = 99;

    public const int LV_POWER_PRIMARY = 1;
    public const int LV_POWER_INTERMEDIATE = 6;
    public const int LV_POWER_ADVANCED = 12;

    public const int MINES_LV1_DAMAGE = 12;
    public const int MINES_LV2_DAMAGE = 18;
    public const int MINES_LV3_DAMAGE = 24;

    public const int BONUS_COPTER_MIN = 17;
    public const int BONUS_COPTER_MAX = 20;

    public const int BONUS_SOLDIER_MIN = 5;
    public const int BONUS_SOLDIER_MAX = 7;

    public const int BONUS_TANK_MIN = 10;
    public const int BONUS_TANK_MAX = 16;

    public const int BONUS_COMANDER_MIN = 8;
    public const int BONUS_COMANDER_MAX = 12;

    // Post Level completion bonus
    public const int BONUS_LEVEL_COMPLETION = 2;

    // If health of the player is more than 60%
    public const int BONUS_GOOD_HEALTH = 2;

    // If the level being completed is a boss level
    public const int BONUS_BOSS_LEVEL = 4;

    #endregion POWERS

    public const int MIN_LIMIT = 500;
    public const int MAX_LIMIT = 700;
    public const float DIVIDER = 1000f;

    /// <summary>
    /// gunCoinPrice, gunNames, the GunRate price tables, the damage tables and the capacity tables
    /// each hold eight entries, matching this count. Several other tables hold four or five
    /// entries.
    /// </summary>
    public const int TOTAL_GUNS = 8;

    // Price for a gun

    public static readonly int[] gunCoinPrice = {0, 35, 76, 140, 250, 400, 650, 850};

    // Base Gun Upgrade Prices
    public static readonly float[] GunRateUpgrade = {1.0f, 1.75f, 2.5f, 3.25f};
    public static readonly float[] GunRateBasePrice = {600, 800, 1200, 1400, 1600, 1800, 2000, 2200};
    public static readonly float[] GunRatePriceStep = { 310, 420, 535, 680, 790, 900, 1010, 1120 };

    // guns max level
    public static readonly int[] GunLevelStep = { 1, 2, 3, 4, 5, 6, 7, 8 };

    public static readonly string[] gunNames = { "Single Machine Gun", "Double Machine Gun", "Vicker M2",
                                "Double Barrel Ultimate", "Special Laser","Special Mini","Special Launcher","Special ShotGun"};
    public static readonly string[] specialNames = {"Shield Life Time","AirStrike Power","Laser Damage"};

    // Missile Rate Upgrade Price and Spec Guns Base Upate
    public static readonly float[] GunMinReloadTime = {1f, 1f, 1f, 1f};
    public static readonly float[] GunMaxReloadTime = {5f, 5f, 5f, 5f};
    public static readonly float[] GunMinRateOfFire = {6, 12, 20, 28, 34};
    /// <summary>
    /// Each maximum equals the next entry's minimum, so the five rate ranges run end to end from 6
    /// to 42.
    /// </summary>
    public static readonly float[] GunMaxRateOfFire = {12, 20, 28, 34, 42};
    public static readonly float[] GunRateOfFireBasePrice = {600, 800, 1200, 1400};
    public static readonly float[] GunRateOfFirePriceStep = {310, 420, 535, 680};

    // Rate Upgrade step for the options of increasing
    public static readonly float rateOfFireStep = 0.25f;

    // for weapons
    // Gun 1 Missile Damage Upgrage Properties
    public static readonly float[] GunMinDamage = {6, 12, 20, 28, 34, 42, 50, 58};
    /// <summary>
    /// As with rate of fire, each maximum damage equals the next entry's minimum, which chains the
    /// ranges from 6 to 66.
    /// </summary>
    public static readonly float[] GunMaxDamage = {12, 20, 28, 34, 42, 50, 58, 66};
    public static readonly int[] GunDamageBasePrice = {250, 800, 2500, 8500, 11000, 13500, 16000, 18500};
    public static readonly float[] GunDamagePriceStep = {1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 1.2f, 1.2f, 1.2f};

    // Damage Upgrade step for the options of increasing
    public static readonly float damageStep = 0.25f;

    // Missile Capcity Upgrade
    public static readonly int[] GunMinCapacity = {30, 40, 45, 50, 50, 50, 50, 50};
    /// <summary>
    /// Every maximum capacity is exactly twice the matching minimum, from 30 and 60 up to 50 and
    /// 100.
    /// </summary>
    public static readonly int[] GunMaxCapacity = {60, 80, 90, 100, 100, 100, 100, 100};
    public static readonly float[] GunCapacityBasePrice = {600, 800, 1200, 1400};
    public static readonly float[] GunCapacityPriceStep = {310, 420, 535, 680};

    // Capacity Upgrade step for the options of increasing
    public static readonly int capacityStep = 1;

    public static readonly float TotalGunUpgrades = 10;

    // Stabilizer Upgrade
    public static readonly float ShipBaseStability = 5f;
    public static readonly float ShipMinStability = 0.4f;
    public static readonly float ShipStabilityStep = 0.2f;
    public static readonly float ShipStabilityBasePrice = 500;
    public static readonly float ShipStabilityPriceStep = 300;

    // Grenade Gun
    public const int BASE_GRENADE_GUN_RATE = 10;
    public const int BASE_RELOAD_MULTIPLIER = 100;

    // XP properties
    public static readonly int XP_PER_SIMPLEKILL = 10;
    public static readonly int XP_PER_HEADSHOT = 20;

    /// <summary>
    /// Scales the squared level into XP thresholds; only getCurrentMaxXp and getPrevMaxXp use it.
    /// </summary>
    private static readonly int XP_MULTIPLIER = 100;

    // One - time unlocks
    public static readonly int[] GunUnlockXp = {0, 1000, 1500, 2000};
    public static readonly int[] GunUnlockDiamonds = {0, 20, 30, 40};

    public static readonly int[] baseGunRate = {20, 35, 45, 55};

    public static readonly int[] gunAttack = {6, 10, 16, 24, 32};

    public static void calculateAndSaveXp(int simpleKills, int headshots)
    {
        // Headshots count double. For example, 3 simple kills and 2 headshots earn 3 x 10 + 2 x 20
        // = 70 XP, which is passed to PreferenceManager.
        int earnedXp = simpleKills*XP_PER_SIMPLEKILL + headshots*XP_PER_HEADSHOT;
        PreferenceManager.updatePlayerXP(earnedXp);
    }

    // (x+1)s^2
    public static int getCurrentMaxXp()
    {
        int level = PreferenceManager.getXpLevel();
        // Gives the XP needed to leave the current level; at level 2 this is 3 x 3 x 100 = 900.
        return (level + 1)*(level + 1)*XP_MULTIPLIER;
    }

    // (x)s^2
    public static int getPrevMaxXp()
    {
        int level = PreferenceManager.getXpLevel() - 1;
        // Uses the level below instead. At level 2 this is 2 x 2 x 100 = 400, and at level 0 it is
        // 0.
        return (level + 1)*(level + 1)*XP_MULTIPLIER;
    }

    public static bool updateXpLevel()
    {
        int currentXp = PreferenceManager.getPlayerXP();
        int currentMaxXp = STATCONSTANTS.getCurrentMaxXp();

        // Raises at most one level per call, even if XP passes several thresholds. For example,
        // with 2000 XP at level 2 the threshold is 900, so the level becomes 3, and the new
        // threshold of 1600 is not checked in this call.
        if (currentXp >= currentMaxXp)
        {
            PreferenceManager.incrementXpLevel();

            // Each level gained this way adds one coin.
            PreferenceManager.incrementPlayerCoins(1);

            // submit score to google play leader board
            PlayServicesManager.SubmitScore(PreferenceManager.getPlayerXP(), "YOUR_LEADERBOARD_ID");

            return true;
        }

        return false;
    }
}
