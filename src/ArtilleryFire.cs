/*
 * Guides a pooled artillery shell toward an object tagged "enemy" and blows it up near that
 * target. onSpawn picks the target and bumps the shared CURRENT_FIRES counter, and FireAttillery
 * starts the homing loop. explodeRoutine shows the blast with its collider for 2 seconds and then
 * returns the shell to the pool. If the target is deactivated mid-flight a new one is picked; with
 * none left, the shell explodes where it is.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
public class ArtilleryFire : MonoBehaviour {
	
	public float speed;
	public float rotationSpeed;
	
	private float distance;
	protected GameObject target;
	public ParticleSystem blast;

	public BoxCollider collider;
	public bool isProjectile;
	
	void Awake(){
		blast.Stop ();
	}

	void Update(){

	}

	public void onSpawn(){
		blast.Stop ();
		blast.gameObject.SetActive(false);
		target = getTarget ();
		if (target != null) {
			distance = getDistance ();
		}

		// Every spawn raises CURRENT_FIRES, and getTargetVisible uses it to rotate through the
		// enemies; nothing here lowers it.
		Constants.CURRENT_FIRES++;
        Debug.Log("CurrentFires" + Constants.CURRENT_FIRES);
	}
	
	public void FireAttillery(){
		if (target != null && target.activeSelf) {
			StartCoroutine ("fireRoutine");
		}
	}
	
	IEnumerator fireRoutine(){
		while (true) {
			yield return new WaitForEndOfFrame();

			if (target == null) {
				explode();
				yield break;
			}
			
			if(!target.activeSelf){
                target = getTarget();

                if (target == null) {
                    explode();
                    yield break;
                }
			}

			Vector3 targetPos = target.transform.position;
			Vector3 newRotation = Quaternion.LookRotation (targetPos - transform.position).eulerAngles;
			// Slerp with rotationSpeed × deltaTime turns only part of the way each frame, so the
			// shell curves toward the target rather than snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(newRotation), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * speed * Time.deltaTime;
			
			// Projectile shells also climb at 1.01 × speed while farther than 10 units, which
			// gives them an arc.
			if(Vector3.Distance(transform.position, targetPos) >= 10 && isProjectile){
				transform.position += transform.up * speed * 1.01f * Time.deltaTime;
			}

            // explode starts explodeRoutine, which stops this loop by name, but the current pass
            // still runs on to its yield.
            if (Vector3.Distance(transform.position, targetPos) <= 2) {
                explode();
            }

			yield return Methods._sync(this);
		}
	}
	
	private float getDistance(){
		return Vector3.Distance (target.transform.position, gameObject.transform.position);
	}
	
	GameObject getTarget(){
		// Sorting by name keeps the indexes stable between calls, so index 0 always means the same
		// enemy.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy").OrderBy (go => go.name).ToArray ();

        for (int i = 0, j = enemies.Length; i < j; i++) {
            Debug.Log("Name:::" + enemies[i].name);
        }

        if (enemies.Length == 0) {
            return null;
        }

        // enemies[1] is taken when the first enemy is hidden; a lone enemy is taken even when hidden.
        if (!PreferenceManager.getGameTutorialShowin()) {
            if (enemies[0].GetComponent<HealthScript>().renderObject.renderer.isVisible) {
                return enemies[0];
            } else {
                return enemies.Length > 1 ? enemies[1] : enemies[0];
            }
        } else {
            return getTargetVisible(enemies);
        }
	}

    /// <summary>
    /// Walks from the end back by CURRENT_FIRES: with 4 enemies and 5 fires, index is 4-1-1 = 2.
    /// Soldiers fall back to enemies[0].
    /// </summary>
    GameObject getTargetVisible(GameObject[] enemies) {
        Debug.Log("Value" + (enemies.Length - 1 - (Constants.CURRENT_FIRES % enemies.Length)));
        // The modulo keeps the index inside the array for any non-negative count. An enemy whose
        // name contains "Soldier" sends the shell to the first enemy by name.
        if (!enemies[enemies.Length - 1 - (Constants.CURRENT_FIRES % enemies.Length)].name.Contains("Soldier")) {
            return enemies[enemies.Length - 1 - (Constants.CURRENT_FIRES % enemies.Length)];
        } else {
            return enemies[0];
        }
    }
	
	public void explode(){
		StartCoroutine ("explodeRoutine");
	}
	
	IEnumerator explodeRoutine(){
		StopCoroutine ("fireRoutine");	
		collider.enabled = true;
        blast.gameObject.SetActive(true);
		blast.Play ();
		Methods.playSound (audio);
		yield return new WaitForSeconds (2f);
		collider.enabled = false;
		// The global time scale is forced back to 1 after every blast.
		Time.timeScale = 1;
		
		this.Recycle<ArtilleryFire> ();
		
	}
}
