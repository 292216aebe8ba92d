/*
 * Carrier ship enemy, treated as the boss. Spawning on level 5 announces it as a new unit. Its
 * death logs a boss kill, advances boss-kill achievements and plays particles; five seconds later
 * it stores the next level number and tells the HUD the level is complete.
 */
using UnityEngine;

public class EnemyCarrierShip : EnemyScript {
    private Vector3 baseGunScale;
    public AudioSource fireSound;

    public void playStepSound() {
        //Do not play anything. NoSound set in inspector.
    }

    public void onCarrierShipSpawn(float pHealth)
     {
		onSpawn (pHealth);
        Debug.Log("Spawn");
        // The announcement depends on the level number, not a saved flag, so it repeats on every
        // level-5 spawn.
        if (PreferenceManager.getLevelNumber() == 5)
        {

            HudScript hud = Methods.getHud();
            Constants.NEW_UNIT_NAME = "Carrier";
            hud.onNewUnitSpawn();
        }
	}

    public override void OnStartingFire() {

    }

    public override void OnGunFired() {
        base.OnGunFired();
    }


        
    public override void playDeathAnimation()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber() + ":BossKilled");

        base.playDeathAnimation ();
        bossAchievements();
        Methods.playParticles (particlesE, true);
        // lvlComplete is called by name after a 5-second delay, which leaves time for the death
        // effects.
        Invoke("lvlComplete", 5);
	}
		
    void lvlComplete() {
		// The raised level number is saved before the HUD is told the level is complete.
		PreferenceManager.setLevelNumber(PreferenceManager.getLevelNumber()+1);
        hud.lvlComplete();

    }

    /// <summary>
    /// The achievement check fires only when the stored total reaches exactly 1, 2, 5, 10 or 20;
    /// for example, a third boss kill unlocks nothing.
    /// </summary>
    void bossAchievements() {
        PreferenceManager.IncBossKills();
        int kills = PreferenceManager.GetBossKills();
        switch (kills) {
            case 1:
                PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_BOSS_1");
                break;
            case 2:
                PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_BOSS_2");
                break;
            case 5:
                PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_BOSS_5");
                break;
            case 10:
                PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_BOSS_10");
                break;
            case 20:
                PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_BOSS_20");
                break;
            default:

                break;
        }
    }
}
