/*
 * Tank boss built on EnemyScript. onTankSpawn runs the base spawn, passes false to playParticles
 * for the tank particles, hides the blast object and shows the intact model. On death it adds a
 * tank kill bonus, plays the tank particles, swaps in the blast object and counts a boss kill
 * toward achievements.
 */
using UnityEngine;

public class BossTankScript : EnemyScript{
	private const float animZ				= 1f;
	private const float speed					= 200;
	public GameObject tankBarrel;

	public GameObject BlastTank;
	public GameObject TankModel;
	public ParticleSystem particlesTank;

	public AudioSource fireSound;
	
	public void onTankSpawn(float pHealth) {
		
		onSpawn(pHealth);
		Methods.playParticles(particlesTank, false);
		BlastTank.SetActive(false);
		TankModel.SetActive(true);
	}
	
	void Update() {
		transform.position = transform.position;
	}
	
	
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		Constants.killBonus 			 += Methods.getRandomNumber(STATCONSTANTS.BONUS_TANK_MIN, STATCONSTANTS.BONUS_TANK_MAX);
		
		Methods.playParticles(particlesTank, true);
		BlastTank.SetActive(true);
		TankModel.SetActive(false);
		
		PreferenceManager.IncBossKills();
        bossAchievements();
	}
	
	void bossAchievements()
	{
		int kills               = PreferenceManager.GetBossKills();
		// Uses the same exact-total thresholds as the boss shark, plus 1, so the first boss kill
		// also unlocks an achievement.
		switch(kills)
		{
		case 1:
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_1");
			break;
		case 2:
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_2");
			break;
		case 5:
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_5");
			break;
		case 10:
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_10");
			break;
		case 20:
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_20");
			break;
		}
	}

}
