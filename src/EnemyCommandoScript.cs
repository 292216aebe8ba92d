/*
 * Commander enemy: starting fire sets the attack animator state and starts a coroutine that turns
 * the commando toward its target, and each shot squashes the gun and then tweens it back.
 */
using UnityEngine;
using System.Collections;

public class EnemyCommandoScript : EnemyScript
{
	private const float speed = 200f;
	public Animator animator;
	public GameObject gunObject;
	
	private Vector3 baseGunScale;

    public override void OnStartingFire()
	{
		baseGunScale = gunObject.transform.localScale;
		
		//set attack state to animator
		animator.SetInteger("State", 2);
		
		StartCoroutine("moveHead");
	}
	
	public override void OnGunFired()
    {
		base.OnGunFired();
		
		// OnStartingFire must run before this because it records baseGunScale. For example, a base
		// scale of 1 becomes 0.7, 1.3, 1 and returns to 1 over 0.3 seconds.
		gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
		
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
    }
	
	public override void playDeathAnimation()
    {
		Constants.killBonus += Methods.getRandomNumber(STATCONSTANTS.BONUS_COMANDER_MIN, STATCONSTANTS.BONUS_COMANDER_MAX);

		//set death state to animator
		animator.SetInteger("State", 3);
	}
	
	IEnumerator moveHead()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			
			Quaternion q = Quaternion.LookRotation(getTarget().transform.position - transform.position);
        	// Turns at most 200 degrees per second, which is about 3.3 degrees in a 60 fps frame.
        	transform.rotation = Quaternion.RotateTowards(transform.rotation, q, speed * Time.deltaTime);

			yield return Methods._sync(this);
		}
	}
}
