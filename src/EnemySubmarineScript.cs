/*
 * Submarine enemy on EnemyScript. OnSubSpawn runs the shared spawn with the given health and,
 * while the saved IsEnemey8 flag is unset, sets it and shows the new-unit banner, so the banner is
 * seen only once across sessions. Death counts and logs the kill, then hands over to the base
 * death and plays particles.
 */
using UnityEngine;

public class EnemySubmarineScript : EnemyScript
{
    private Vector3 baseGunScale;
    public AudioSource fireSound;

    public void playStepSound()
    {
        //Do not play anything. NoSound set in inspector.
    }

    public void OnSubSpawn(float pHealth)
    {
        onSpawn(pHealth);

        if (!PreferenceManager.IsEnemey8)
        {
            PreferenceManager.IsEnemey8 = true;
            Debug.Log("For 1st Time" + gameObject.name);

            HudScript hud = Methods.getHud();
            Constants.NEW_UNIT_NAME = "Submarine Ship";
            hud.onNewUnitSpawn();
        }


   }


    public override void OnStartingFire()
    {

    }

    public override void OnGunFired()
    {
        base.OnGunFired();
    }



    /// <summary>
    /// Raises KillCountSubmarine and logs it.
    /// </summary>
    public override void playDeathAnimation()
    {
        Constants.KillCountSubmarine++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber() + ":SubmarineDestroyed" + Constants.KillCountSubmarine);
        // The counter is raised before logging, so the event name carries the new total; for
        // example, the third kill logs "…:SubmarineDestroyed3".
        base.playDeathAnimation();

        Methods.playParticles(particlesE, true);
    }
}
