/*
 * Moves this object to one of a set of local positions with an iTween tween, optionally after a
 * delay, and can deactivate it or run a callback once the tween has finished. A zero delay with no
 * callback starts the tween at once; every other call goes through a coroutine that waits, tweens,
 * waits the tween time and then acts.
 */
using UnityEngine;
using System.Collections;
using System;

public class AnimateTweenUsingPositionArray : MonoBehaviour {
	
	public Vector3[] positionTarget;
	public float time = 0.7f;
	public iTween.EaseType easetype = iTween.EaseType.linear;
	
	/// <summary>
	/// Indexes at or past the array length are ignored. The delayed path passes an empty callback.
	/// </summary>
	public void MoveToPostion(int i  , bool shouldDisableAfterFinish, float delay){
		if(i < positionTarget.Length){
			if(delay == 0f){
				startWithoutDelay(i, shouldDisableAfterFinish);
				
			}else{
				StartCoroutine(	startAfterDelay(i, shouldDisableAfterFinish, delay, delegate { }));
			}
		}
	}
	
	public void MoveToPostion(int i  , bool shouldDisableAfterFinish, float delay, Action onComplete){
		if(i < positionTarget.Length){
			StartCoroutine(	startAfterDelay(i, shouldDisableAfterFinish, delay, onComplete));
			
		}
	}
	
	IEnumerator startAfterDelay(int i, bool shouldDisable , float delay, Action onComplete){
		
		yield return new WaitForSeconds(delay);
		// Stopping first keeps an earlier tween on this object from running against the new one.
		iTween.Stop(gameObject);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time, "islocal", true, "easetype", easetype));
		
		yield return new WaitForSeconds(time);
		
		onComplete();
		
		if(shouldDisable)
			gameObject.SetActive(false);
		
	}
	
	void startWithoutDelay(int i, bool shouldDisable){
		iTween.Stop(gameObject);
		
		// Here iTween itself calls the method named disable on this object when the tween ends.
		if(shouldDisable)
			iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time, "islocal", true, "easetype", easetype, "oncomplete", "disable"));
		else
			iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget[i], "time", time, "islocal", true, "easetype", easetype));
	}
	
	void disable(){
		gameObject.SetActive(false);
	}
}
