/*
 * Navy ship enemy. Spawning runs the shared spawn and, while the saved IsEnemey2 flag is unset,
 * sets the flag and shows the new-unit banner, so the banner appears only once. Death raises and
 * logs the navy ship kill count, then runs the base death and plays particles.
 */
using UnityEngine;

public class EnemyNavyShip : EnemyScript {
    private Vector3 baseGunScale;
    public AudioSource fireSound;

    public void playStepSound() {
        //Do not play anything. NoSound set in inspector.
    }

    public void onNavyShipSpawn(float pHealth) {
        onSpawn(pHealth);

        if (!PreferenceManager.IsEnemey2) {
            PreferenceManager.IsEnemey2 = true;
            Debug.Log("For 1st Time" + gameObject.name);

            HudScript hud = Methods.getHud();
            Constants.NEW_UNIT_NAME = "Nany Ship";
            hud.onNewUnitSpawn();
        }
    }

    public override void OnStartingFire() {

    }

    public override void OnGunFired() {
        base.OnGunFired();
    }



    public override void playDeathAnimation() {
        Constants.KillCountNavyShip++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber() + ":NavyShipDestroyed" + Constants.KillCountNavyShip);
        base.playDeathAnimation();

        Methods.playParticles(particlesE, true);

    }
}
