/*
 * Moves a rocket straight along its forward axis at movementSpeed every frame with no end. It
 * stores the damage passed to fire so getDamage can return it.
 */
using UnityEngine;
using System.Collections;

public class RocketScript : MonoBehaviour{
	public float movementSpeed;
	private int damage;

	public void fire(int pDamage){
		damage = pDamage;
		StartCoroutine(straightFire());
	}

	public int getDamage(){
		return damage;
	}

	IEnumerator straightFire(){
		while(true){
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

}
