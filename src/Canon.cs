using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy's gun. Once the enemy is in range (setFire for ships and copters, startPlaneFire for
/// a plane's pass) it hits the player every fireRate seconds through the enemy's own
/// setPlayerDemage (the enemy's damage), until one of the stops is called.
/// </summary>
public class Canon : MonoBehaviour {

	// Seconds between shots of continuous fire.
	public float fireRate = 2f;
	// Shots in one plane pass, and the seconds between them.
	public int planeShots = 3;
	public float planeShotInterval = 0.3f;

	// The enemy this gun is on.
	EnemyScript enemy;

	void Awake() {
		enemy = GetComponent<EnemyScript>();
	}

	/// <summary>
	/// Starts continuous fire at the player; the shooter is the unit that reached its distance.
	/// </summary>
	public void setFire(Transform shooter) {
		stopCPUFire();
		StartCoroutine("cpuFireRoutine");
	}

	public void startPlaneFire() {
		stopPlaneFire();
		StartCoroutine("planeFireRoutine");
	}

	public void stopPlaneFire() {
		StopCoroutine("planeFireRoutine");
	}

	public void stopCPUFire() {
		StopCoroutine("cpuFireRoutine");
	}

	public void stopAllFire() {
		stopCPUFire();
		stopPlaneFire();
	}

	IEnumerator cpuFireRoutine() {
		while (true) {
			yield return new WaitForSeconds(fireRate);
			fireOnce();
		}
	}

	IEnumerator planeFireRoutine() {
		for (int i = 0; i < planeShots; i++) {
			yield return new WaitForSeconds(planeShotInterval);
			fireOnce();
		}
	}

	void fireOnce() {
		enemy.OnGunFired();
		enemy.setPlayerDemage();
	}
}
