/*
 * Drives a pooled enemy rocket. A firing call stores the damage, restores the visuals, and starts
 * one of two flights: a straight flight aimed once at the player, or a homing flight that re-aims
 * every frame. Both flights schedule explode after ten seconds as a timeout. Exploding stops the
 * flight, hides the mesh, plays the blast for blastTime and recycles the rocket.
 */
using UnityEngine;
using System.Collections;

public class EnemyRocketScript : MonoBehaviour
{
	private const float RECYCLE_TIME = 10f;

	protected GameObject player;
	public float rotationSpeed;
	public float movementSpeed;

	public float blastTime;

	public MeshRenderer meshRenderer;
	public ParticleSystem blast;
	public ParticleSystem thrust;

	private float damage;
	
	private void reset(){
        thrust.Play();
		meshRenderer.enabled=true;
        blast.gameObject.SetActive(false);
	}
	
	public float getDamage(){
		return damage;
	}
	
	public void followFire(float pDamage){
		damage=pDamage;
		reset();
		// The player is cached after the first lookup, so a reused rocket skips the search.
		if(player == null){
			player=Methods.getPlayer();	
		}
		StartCoroutine("followFireRoutine");
	}
	
	public void straightFire(float pDamage){
		damage=pDamage;
		reset();
		if(player == null){
			player=Methods.getPlayer();	
		}
		StartCoroutine("straightFireRoutine");
	}
	
	IEnumerator explodeRoutine(){
		
		StopCoroutine("followFireRoutine");
		StopCoroutine("straightFireRoutine");
		meshRenderer.enabled=false;
        blast.gameObject.SetActive(true);
		blast.Play();
       thrust.Stop();
		yield return new WaitForSeconds(blastTime);
		blast.Stop();
		// Cancels the pending ten-second timeout, so a rocket that exploded early gets no stray
		// explode call after it is reused.
		CancelInvoke("explode");
		this.Recycle();
	}
	
	public void explode(){
		StartCoroutine("explodeRoutine");
	}
	
	IEnumerator straightFireRoutine(){
		transform.LookAt(player.transform.position);
		Invoke("explode",RECYCLE_TIME);
		while(true){
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward*movementSpeed*Time.deltaTime;
			yield return Methods._sync(this); 
		}
	}
	
	private void recycleSelf(){
		this.Recycle();
	}
	
	IEnumerator followFireRoutine(){
		Invoke("explode",RECYCLE_TIME);
		while(true){
			yield return new WaitForEndOfFrame();
			Vector3 targetPos= player.transform.position;
			Vector3 newRotation=Quaternion.LookRotation(targetPos-transform.position).eulerAngles;
			// Slerp with rotationSpeed * deltaTime turns only part of the way each frame; for
			// example, speed 2 at 60 fps covers about 3% of the remaining angle.
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(newRotation),rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			// Homing rockets detonate within 2 units of the player position; straight rockets rely
			// only on the timeout.
			if(Vector3.Distance(transform.position,targetPos)<=2f){
				explode();
			}
			yield return Methods._sync(this); 
		}
	}
 
}
