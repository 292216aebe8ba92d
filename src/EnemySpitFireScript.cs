/*
 * Spitfire plane enemy. Spawning runs the shared spawn, shows the new-unit banner once per saved
 * IsEnemey5 flag, and calls playParticles with false. Death stops plane fire, adds a bonus from
 * getRandomNumber(17, 20), counts the kill, and plays sound and particles without any falling
 * tween.
 */
using UnityEngine;
using System.Collections;

public class EnemySpitFireScript : EnemyScript {
	private const float speed = 5f;
	public ParticleEmitter particles;

	public override void playDeathAnimation(){
		movementScript.canonScript.stopPlaneFire();
		Constants.killBonus += Methods.getRandomNumber (17, 20);
        Constants.KillCountSpitfire++;
		StartCoroutine ("showParticles");
		Invoke ("crashSound", 2);
	}
	
	IEnumerator showParticles(){
		yield return new WaitForSeconds (0);
		Methods.playSound (deathSound);
		Methods.playParticles (particlesE, true);
	}
	
	public override void OnStartingFire(){
		//Not used. Firing handled by GenericMovementScript.
	}
	
	public void OnSpitFireSpawn(float pHealth){
		onSpawn (pHealth);

        if (!PreferenceManager.IsEnemey5) {
            PreferenceManager.IsEnemey5 = true;
            Debug.Log("For 1st Time" + gameObject.name);

            HudScript hud = Methods.getHud();
            Constants.NEW_UNIT_NAME = "Spit Fire Plane";
            hud.onNewUnitSpawn();
        }
        Methods.playParticles (particlesE, false);
	}
}
