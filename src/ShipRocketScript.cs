/*
 * Launches a rocket pitched up 60 degrees and flies it forward for about fireTime seconds. It then
 * aims once at the target's position at that moment and flies straight along that line forever.
 */
using UnityEngine;
using System.Collections;

public class ShipRocketScript : MonoBehaviour{
	public float movementSpeed;
	private int damage;
	private Transform targetTransform;
	private float timer;
	private float fireTime = 3f;

	public void fire(int pDamage, Transform target){
		damage = pDamage;
		targetTransform = target;
		transform.eulerAngles = new Vector3 (-60, 0, 0);
		StartCoroutine(goUpCoroutine());
	}

	public int getDamage(){
		return damage;
	}

	IEnumerator goUpCoroutine(){
		while(timer <= fireTime){
			yield return new WaitForEndOfFrame ();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			timer += Time.deltaTime;
			yield return Methods._sync(this);
		}

		// The timer is reset so a reused instance climbs again; the target is read only here, so
		// the rocket does not track later movement.
		timer = 0;
		transform.LookAt (targetTransform.position);

		while(true){
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

}
