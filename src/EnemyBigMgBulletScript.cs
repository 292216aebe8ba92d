/*
 * Enemy missile. followFire or straightFire stores the damage, restores the visuals, finds the
 * player once, and starts a flight coroutine that schedules explode after 10 seconds. Straight
 * flight aims once, then flies forward. Follow flight turns toward the player every frame and
 * explodes within 2 units. explodeRoutine stops both flights, hides the mesh, emits the blast for
 * blastTime, cancels the pending timer and recycles the missile.
 */
using UnityEngine;
using System.Collections;

public class EnemyBigMgBulletScript : MonoBehaviour {
	
	private const float RECYCLE_TIME = 10.0f;
	
	protected GameObject player;
	
	public float rotationSpeed;
	public float movementSpeed;
	public float blastTime;
	
	public MeshRenderer meshRenderer;
	public ParticleEmitter blast;
	public ParticleSystem thrust;
	
	float damage;
	
	/// <summary>
	/// Undoes explodeRoutine's visual changes, so a relaunched missile shows its mesh and thrust
	/// again.
	/// </summary>
	void reset() {
		thrust.enableEmission = true;
		meshRenderer.enabled = true;
		blast.emit = false;
	}
	
	public float getDamage() {
		return damage;
	}
	
	public void followFire(float pDamage) {
		damage = pDamage;
		reset();
		
		if(player == null) {
			player = Methods.getPlayer();
		}
		
		StartCoroutine("followFireRoutine");
	}
	
	public void straightFire(float pDamage) {
		
		damage = pDamage;
		reset();
		
		if(player == null) {
			player = Methods.getPlayer();
		}
		
		StartCoroutine("straightFireRoutine");
	}
	
	/// <summary>
	/// Stops both flights so a detonating missile no longer moves.
	/// </summary>
	IEnumerator explodeRoutine() {
		StopCoroutine("followFireRoutine");
		StopCoroutine("straightFireRoutine");
		
		meshRenderer.enabled = false;
		blast.emit = true;
		thrust.enableEmission = false;
		
		yield return new WaitForSeconds(blastTime);
		// Cancels the 10-second timer, so it cannot start another explosion after this one.
		CancelInvoke("explode");
		this.Recycle();
		
	}
	
	public void explode() {
		StartCoroutine("explodeRoutine");
	}
	
	
	IEnumerator straightFireRoutine() {
		
		transform.LookAt(player.transform.position);
		
		Invoke("explode", RECYCLE_TIME);
		while(true) {
			
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			
			yield return Methods._sync(this);
		}
	}
	
	private void recycleSelf() {
		this.Recycle();
	}
	
	IEnumerator followFireRoutine() {
		
		Invoke("explode", RECYCLE_TIME);
		
		while(true) {
			
			yield return new WaitForEndOfFrame();
			
			Vector3 targetPos			= player.transform.position;
			Vector3 newRotation = Quaternion.LookRotation(targetPos - transform.position).eulerAngles;
			
			// The Slerp factor is rotationSpeed times deltaTime. For example, 3 at 60 fps turns 5%
			// of the remaining angle each frame.
			transform.rotation 			= Quaternion.Slerp(transform.rotation, Quaternion.Euler(newRotation), rotationSpeed * Time.deltaTime);
			
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			
			// The distance is measured to the player position read at the start of this frame.
			if(Vector3.Distance(transform.position, targetPos) <= 2.0f) {
				explode();
			}
			
			yield return Methods._sync(this);
		}
	}
}
