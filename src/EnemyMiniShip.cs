/*
 * Mini ship enemy on EnemyScript with no first-spawn banner. Spawning only runs the shared spawn
 * with the given health. Death raises the mini ship kill count, logs it with the level number,
 * runs the base death and plays particles.
 */
using UnityEngine;

public class EnemyMiniShip : EnemyScript {
    private Vector3 baseGunScale;
    public AudioSource fireSound;

    public void playStepSound() {
        //Do not play anything. NoSound set in inspector.
    }

    public void onMiniShipSpawn(float pHealth)
    {
        onSpawn(pHealth);
    }

    public override void OnStartingFire() {

    }

    public override void OnGunFired() {
        base.OnGunFired();
    }



    public override void playDeathAnimation() {
        Constants.KillCountMiniShip++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":MiniShipDestroyed"+Constants.KillCountMiniShip);
        base.playDeathAnimation();

        Methods.playParticles(particlesE, true);
        
    }
}
