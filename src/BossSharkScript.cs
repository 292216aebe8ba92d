/*
 * Boss shark variant. OnBossSpawn sets Constants.isBoss, which makes the base recycle step tell
 * the spawn manager the level is complete. Death adds a kill bonus, shows particles, counts a boss
 * kill and may unlock an achievement. OpenMouth and CloseMouth tween the two jaws, and
 * MouthAnimTest alternates them.
 */
using UnityEngine;
using System.Collections;

public class BossSharkScript : BaseSharkScript {
	public Transform LowerJaw;
	public Transform UpperJaw;
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		Constants.killBonus 			 += Methods.getRandomNumber(17, 20);
		StartCoroutine("showParticles");
		PreferenceManager.IncBossKills();
		bossAchievements();
	}
	public IEnumerator MouthAnimTest()
	{
		while(true)
		{
			// Each wait matches the 1-second tween, so a jaw move finishes before the next one
			// starts. The loop only ends when the coroutine is stopped.
			OpenMouth();
			yield return new WaitForSeconds(1.0f);
			CloseMouth();
			yield return new WaitForSeconds(1.0f);
		}
	}
	IEnumerator showParticles()
	{
		yield return new WaitForSeconds(0f);
		Methods.playSound(deathSound);
		if(particles != null)
		{
			particles.gameObject.SetActive(true);
		}
	}
	
	public override void OnStartingFire()
	{
		base.OnGunFired();
	}
	
	public void OnBossSpawn(float pHealth, bool killShot)
	{
		Constants.isBoss		= true;
		onSpawn(pHealth, killShot);		
	}
	
	public void OpenMouth() {
		LeanTween.rotateLocal(this.LowerJaw.gameObject, Vector3.forward * -50, 1.0f);
		LeanTween.rotateLocal(this.UpperJaw.gameObject, Vector3.forward *  35, 1.0f);
	}
	
	public void CloseMouth() {
		LeanTween.rotateLocal(this.LowerJaw.gameObject, Vector3.forward * 0, 1.0f);
		LeanTween.rotateLocal(this.UpperJaw.gameObject, Vector3.forward * 0, 1.0f);

	}
	
	void bossAchievements()
	{
		int kills               = PreferenceManager.GetBossKills();
		// Unlocks only on exact totals of 2, 5, 10 and 20, read right after the kill count is
		// incremented.
		switch(kills)
		{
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
