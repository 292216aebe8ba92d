/*
 * Admiral ship enemy built on EnemyScript. Its spawn hook runs the shared spawn with the given
 * health and, the first time per saved IsEnemey3 flag, shows the HUD new-unit banner. Its death
 * raises and logs the kill count before running the base death and playing particles.
 */
using UnityEngine;

public class EnemyAdmiralShip : EnemyScript {
        private Vector3 baseGunScale;
	public AudioSource fireSound;

	public void playStepSound(){
		//Do not play anything. NoSound set in inspector.
	}

	public void onAdmiralShipSpawn(float pHealth){
		onSpawn (pHealth);

        if (!PreferenceManager.IsEnemey3) {
            PreferenceManager.IsEnemey3 = true;
            Debug.Log("For 1st Time" + gameObject.name);

            HudScript hud = Methods.getHud();
            Constants.NEW_UNIT_NAME = "Admiral Ship";
            hud.onNewUnitSpawn();
        }
	}

	public override void OnStartingFire(){

	}

	public override void OnGunFired(){
		base.OnGunFired ();
	}



	public override void playDeathAnimation(){
        Constants.KillCountAdmiralShip++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber() + ":AdmiralShipDestroyed" + Constants.KillCountAdmiralShip);
		base.playDeathAnimation ();

		Methods.playParticles (particlesE, true);
	}
}
