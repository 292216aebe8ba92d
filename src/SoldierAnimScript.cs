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
	// When empty, the EnemySoldierScript on this object or its parent.
	public EnemySoldierScript soldier;

	int lastState;

	public int LastState {
		get { return lastState; }
	}

	void Awake() {
		if (soldier == null) {
			soldier = GetComponent<EnemySoldierScript>();
		}
		if (soldier == null && transform.parent != null) {
			soldier = transform.parent.GetComponent<EnemySoldierScript>();
		}
	}

	public void setAnimState(int state) {
		lastState = state;
		if (animator != null) {
			animator.SetInteger("State", state);
		}
		StopCoroutine("fireRoutine");
		if (state == FIRE_STATE && soldier != null && gameObject.activeInHierarchy) {
			StartCoroutine("fireRoutine");
		}
	}

	IEnumerator fireRoutine() {
		while (lastState == FIRE_STATE) {
			yield return new WaitForSeconds(soldier.fireRate > 0f ? soldier.fireRate : 1f);
			if (lastState == FIRE_STATE && soldier != null) {
				soldier.SendMessage("OnFired");
			}
		}
	}
}
