/*
 * F22 fighter enemy. Spawning runs the shared spawn, shows the new-unit banner once per saved
 * IsEnemey6 flag, and calls playParticles with false. Death stops its plane fire, adds a bonus
 * from getRandomNumber(17, 20), counts the kill, sinks the plane 30 units over 2 seconds, and
 * plays sound and particles.
 */
using UnityEngine;
using System.Collections;

public class EnemyF22Script : EnemyScript {
	private const float speed = 5f;
	public ParticleEmitter particles;

	public override void playDeathAnimation(){
		movementScript.canonScript.stopPlaneFire();
		Constants.killBonus += Methods.getRandomNumber (17, 20);
		
        Constants.KillCountF22++;
		LeanTween.moveY (this.gameObject, -30f, 2f);
		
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
	
	public void OnF22Spawn(float pHealth){
		onSpawn (pHealth);

        if (!PreferenceManager.IsEnemey6) {
            PreferenceManager.IsEnemey6 = true;
            Debug.Log("For 1st Time" + gameObject.name);

            HudScript hud = Methods.getHud();
            Constants.NEW_UNIT_NAME = "F22 Fighter";
            hud.onNewUnitSpawn();
        }

        Methods.playParticles (particlesE, false);
	}
}
