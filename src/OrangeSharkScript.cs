/*
 * Orange shark variant. Dying runs the base sequence and adds a kill bonus from
 * getRandomNumber(17, 20), then a coroutine replays the death sound and turns the particle object
 * on.
 */
using UnityEngine;
using System.Collections;
public class OrangeSharkScript : BaseSharkScript{
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		Constants.killBonus 			 += Methods.getRandomNumber(17, 20);
		StartCoroutine("showParticles");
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
	
	public void OnOrangeSharkSpawn(float pHealth, bool killShot){
		onSpawn(pHealth, killShot);
	}
}
