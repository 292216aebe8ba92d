using UnityEngine;
using System.Collections;

public class EnemyCopterScript : EnemyScript {
	private const float speed = 5f;

	/// <summary>
	/// Stops the helicopter's fire, adds a random bonus, then spins three turns and sinks 10 units
	/// over 3 seconds.
	/// </summary>
	public override void playDeathAnimation(){
		movementScript.canonScript.stopCPUFire();
		Constants.killBonus += Methods.getRandomNumber (STATCONSTANTS.BONUS_COPTER_MIN, STATCONSTANTS.BONUS_COPTER_MAX);
        Constants.KillCountCopter++;
		StopCoroutine ("rotateAroundPlayer");
		// The tag changes so lookups by the "enemy" tag skip the falling body.
		gameObject.tag = "dead";
		LeanTween.rotateY (this.gameObject, 360 * 3, 3f);
		LeanTween.moveY (this.gameObject, -10f, 3f);
		StartCoroutine ("showParticles");
		Invoke ("crashSound", 2);
	}

	/// <summary>
	/// Sound and explosion wait 2 seconds so they land near the end of the fall.
	/// </summary>
	IEnumerator showParticles(){
		yield return new WaitForSeconds (2);
		Methods.playSound (deathSound);
		Methods.playParticles (particlesE, true);
	}

	public override void OnStartingFire(){
		//Not used. Firing handled by GenericMovementScript.
	}

	/// <summary>
	/// particlesE is turned off at spawn so a pooled copter does not keep its last explosion.
	/// </summary>
	public void onCopterSpawn(float pHealth){
		onSpawn (pHealth);
		Methods.playParticles (particlesE, false);
	}
}
