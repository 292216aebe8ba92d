/*
 * Bounces the object along its local Y axis from a coroutine that Awake starts. bounceRoutine
 * keeps a per-frame velocity vY that gravity lowers and that jumps back to bounceForce at startY.
 * lerpBounceRoutine instead eases between p1 and p2 and swaps them at each end.
 */
using UnityEngine;
using System.Collections;

public class BounceScript : MonoBehaviour
{
	public float gravityStep, maxGravity, bounceForce;
	protected float startY, vY, gVal;
	public float lerpTime;
	protected float currentTime;
	protected bool isGoingDown;
	protected float targetPos = 40;
	
	void Awake(){
		startY = 0f;
		p1 = 0f;
		p2 = targetPos;
		StartCoroutine ("bounceRoutine");
	}
	
	IEnumerator lerpBounceRoutine(){
		float t = 0;
		yield return new WaitForSeconds (2f);
		while (true) {
			currentTime += Time.deltaTime;
			if (currentTime >= lerpTime) {
				currentTime = lerpTime;
			}
			t = currentTime / lerpTime;
			// This is a sine ease-out. Halfway through lerpTime, t = sin(pi/4) ≈ 0.71, so the
			// object is already 71% of the way to p2.
			t = Mathf.Sin (t * Mathf.PI * 0.5f);
			transform.setLocalY (Mathf.Lerp (p1, p2, t));
			if (isGoingDown) {
				if (transform.localPosition.y == 0) {
					isGoingDown = false;
					p1 = 0;
					p2 = targetPos;
					currentTime = 0;
				}
			} else {
				if (transform.localPosition.y == 40f) {
                    isGoingDown = true;
					p1 = targetPos;
					p2 = 0;
					currentTime = 0;
				}
			}

			yield return null;	
		}

	}

    float p1 = 0, p2 = 0;
    
    IEnumerator bounceRoutine(){
		while (true) {
			yield return null;
			// vY is added to the position once per frame as a plain offset and is not scaled by
			// deltaTime.
			gVal = gravityStep * Time.fixedDeltaTime;
			vY -= gVal;
			if (vY <= -maxGravity) {
				vY = -maxGravity;
			}
			// This check runs after the clamp, so landing at or below startY always replaces the
			// downward velocity with bounceForce.
			if (transform.localPosition.y <= startY) {
				vY = bounceForce;
			}
			
			transform.addToLocalY (vY);
		}

	}
}
