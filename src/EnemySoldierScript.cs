/*
 * Runs a parachuting enemy soldier. Spawning scales its health, tweens it down to the drop point
 * and shows the parachute. Landing folds the parachute away, turns the soldier toward the player
 * and, after a short random delay, switches the animation to firing. Each OnFired call damages the
 * player and flashes the muzzle, or drops back to animation state 1 if the player is dead. Death
 * cancels the pending tweens and the firing timer, counts and logs the kill, and picks a death
 * animation from the last state.
 */
using System.Collections;
using UnityEngine;

public class EnemySoldierScript:EnemyScript{
	public SoldierAnimScript animScript;
	public float fireRate;
	
	public GameObject muzzle;
	public AudioSource fireSound;
	
	public GameObject parachute;
	protected int REACH_TWEEN_TIME=10;
	
	public void playStepSound(){}
	
	public void onSoldierSpawn(float pHealth,Vector3 dropPos){
        if(!PreferenceManager.getGameTutorialShowin())
        {
            // When getGameTutorialShowin is false, the first two kills' worth of spawns get half
            // health and later ones get two thirds; for example, 90 becomes 45, then later 60.
            int kills = Constants.KillCountSoldiers;
            if (kills == 0 || kills == 1)
            {
                pHealth = pHealth / 2;
            }
            else
            {
                pHealth -= (pHealth / 3f);
            }
        }
		
		onSpawn(pHealth);
		moveToPoint(dropPos);
		// The muzzle flash stays at zero scale until animateMuzzle grows it.
		muzzle.transform.localScale=Vector3.zero;
		// The parachute rotation is reset because hideParachute leaves it tipped 90 degrees on X.
		parachute.transform.eulerAngles=Vector3.zero;
		parachute.SetActive(true);
	}
	
	private void moveToPoint(Vector3 point){
		
		LeanTween.move(gameObject,point,REACH_TWEEN_TIME).setOnComplete(OnLanded);
	}
	
	private void OnLanded(){
		hideParachute();
		iTween.LookTo(gameObject,playerScript.gameObject.transform.position,1f);
		// Firing starts between 0.25 and 1.25 seconds after landing.
		Invoke("startFire",(0.25f+Random.Range(0,1f)));
	}
	
	private void startFire(){
		animScript.setAnimState(4);
	}
	private void OnFired(){
		
		if(playerScript.isPlayerDead()){
			animScript.setAnimState(1);
			return;
		}
		playerScript.setDamage(damage,false);
		Methods.playSound(fireSound);
		animateMuzzle();
	}
	
	private void animateMuzzle(){
		LeanTween.scale(muzzle,Constants.V_TWO,0.25f).setOnComplete(muzzleAnimComplete);
	}
	
	private void muzzleAnimComplete()
	{
		muzzle.transform.localScale=Vector3.zero;
	}
	
	public override void playDeathAnimation(){
		// Stops the parachute descent, so a soldier killed before landing never lands and fires.
		LeanTween.cancel(gameObject);
		LeanTween.moveY(gameObject,transform.position.y-0.8f,0.5f);
        Constants.KillCountSoldiers++;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":SoldiersKilled" + Constants.KillCountSoldiers.ToString());
		cancelTimerAndTweens();
		base.playDeathAnimation();
		if (animScript.LastState == 1)
		{
			animScript.setAnimState(2);
		}
		else{
			animScript.setAnimState(3);
		}
		Methods.playParticles(particlesE,true);
	}
	
	IEnumerator parachuteRoutine(){
		float zAngle=0f;
		int c=0;
		float range=6f;
		while(true){
			// c % 6 cycles 0 to 5, so the per-frame roll is -3, -2, -1, 0, 1, 2 degrees, which
			// sways back and forth.
			zAngle = (c++ % range) - (range/2f);
			transform.Rotate(0f,0f,zAngle);
			yield return null;
		}
	}
	
	private void hideParachute(){
		LeanTween.rotateX(parachute,90f,1f).setOnComplete(OnHideCompelete);
	}
	
	private void OnHideCompelete()
	{
		parachute.SetActive(false);
	}
	
	private void cancelTimerAndTweens(){
		CancelInvoke("startFire");
		iTween.Stop(gameObject);
	}
}
