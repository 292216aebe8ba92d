using UnityEngine;
using System.Collections;

/// <summary>
/// The soldier's animation state (Animator int "State": 1 idle, 2 death from idle, 3 death,
/// 4 fire). While firing it sends the soldier's OnFired every fireRate seconds, as the fire clip's
/// animation event does.
/// </summary>
public class SoldierAnimScript : MonoBehaviour {

	const int FIRE_STATE = 4;

	public Animator animator;
	public EnemySoldierScript soldier;

	int lastState;

	public int LastState {
		get { return lastState; }
	}

	public void setAnimState(int state) {
		lastState = state;
		if (animator != null) {
			animator.SetInteger("State", state);
		}
		StopCoroutine("fireRoutine");
		if (state == FIRE_STATE && gameObject.activeInHierarchy) {
			StartCoroutine("fireRoutine");
		}
	}

	// Runs until the next state change stops it.
	IEnumerator fireRoutine() {
		while (true) {
			yield return new WaitForSeconds(soldier.fireRate);
			soldier.SendMessage("OnFired");
		}
	}
}
