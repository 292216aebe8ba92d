/*
 * Moves an enemy toward the player in one of three coroutine patterns chosen by Movement, and
 * tells its Canon when to fire. Straight moves forward until within stopDistance, then fires and
 * stops. Helicopter_Circle makes the same approach and may then orbit the player. P_Straight fires
 * once inside planeFireDistance and turns 180 degrees once beyond planeReturnDistance, repeating
 * passes. stopMovementAndFire ends the movement and all firing.
 */
using UnityEngine;
using System.Collections;

public class GenericMovement : MonoBehaviour {
	
	public float movementSpeed;
	public float stopDistance;
	public MovementType Movement;
	public Canon canonScript;
	
	private GameObject player;
	private float currentDistance;

	public float rotationSpeed;

	public float planeFireDistance;
	public float planeReturnDistance;
	public float planeLookBackTime;

	void Start () {
	}
	
	void Awake(){
		// The player is cached in Awake, so startMovement and the routines rely on Awake having
		// run first.
		player = Methods.getPlayer ();
	}

	public void startMovement(){
		// PlaneRotate and P_StraightToUp have no case, so startMovement starts nothing for them.
		switch(Movement){
		case MovementType.Straight: 		StartCoroutine("straightCoroutine");
			break;
		case MovementType.Helicopter_Circle: StartCoroutine("rotateAroundPlayer");
			break;
		case MovementType.P_Straight:	StartCoroutine("planeStraightRoutine");
			break;
		}
	}

	IEnumerator straightCoroutine(){

		customLookAt ();

		// distanceCoroutine runs alongside the movement loop and, once in range, stops
		// straightCoroutine by name.
		StartCoroutine ("distanceCoroutine");
		
		while(true){
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
	
	IEnumerator distanceCoroutine(){
		currentDistance = Vector3.Distance (player.transform.position, transform.position);
		while(currentDistance > stopDistance){
			yield return new WaitForEndOfFrame();
			currentDistance = Vector3.Distance (player.transform.position, transform.position);
			yield return Methods._sync(this);
		}
		
		canonScript.setFire(gameObject.transform);
		StopCoroutine("straightCoroutine");
		Debug.Log("Firring************************S");
	}

	void customLookAt(){
		transform.LookAt (player.transform.position);

		// Only the yaw is kept, so the enemy stays level even when the player is higher or lower.
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
	}

	IEnumerator rotateAroundPlayer(){
		customLookAt ();
		
		float distance = Vector3.Distance (transform.position, player.transform.position);

		while(distance > stopDistance){
			yield return null;
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			distance = Vector3.Distance (transform.position, player.transform.position);
			yield return Methods._sync(this);
		}
		
		canonScript.setFire(gameObject.transform);
		// The orbit runs only when the tutorial preference is true, at rotationSpeed degrees per
		// second around the vertical axis. Otherwise the routine ends after firing and the enemy
		// stops moving.
		if(PreferenceManager.getGameTutorialShowin()){
			while(true){
				transform.RotateAround(player.transform.position, Vector3.up, rotationSpeed * Time.deltaTime);
				yield return null;
			}
		}
	}

	IEnumerator planeStraightRoutine(){

		customLookAt ();
		Vector3 startPos = transform.position;
		float distance = Vector3.Distance (transform.position, player.transform.position);
		bool hasFired = false;
		
		while(true){

			yield return null;

			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			distance = Vector3.Distance (transform.position, player.transform.position);

			if(!hasFired){
				if(distance < planeFireDistance){

					hasFired = true;
					canonScript.startPlaneFire();
				}
			} else {
				if(distance > planeReturnDistance){
					LeanTween.rotateY(this.gameObject, transform.eulerAngles.y + 180, planeLookBackTime).setOnComplete(OnRotationComplete);
					// Clearing hasFired means the plane must come back inside planeFireDistance
					// before it fires again, which also stops the turn from being restarted every
					// frame.
					hasFired  = false;
				}
			}
			yield return Methods._sync(this);
		}
	}

	public void OnRotationComplete(){
		customLookAt ();
	}
	
	public void stopMovementAndFire(){
		// StopAllCoroutines affects only this component's coroutines; LeanTween tweens already
		// running are not stopped by it.
		StopAllCoroutines ();
		canonScript.stopAllFire ();
	}
	
	public enum MovementType{
		Straight,
		Helicopter_Circle,
		PlaneRotate,
		P_Straight,
		P_StraightToUp,
	}
}
