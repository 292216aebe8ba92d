/*
 * Plays a ship's muzzle flash and fire sound every fireRate seconds while the player is alive.
 * startFiring and stopFiring start and stop that loop by name.
 */
using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour {

	public GameObject Muzzle;
	public float fireRate;
	public int damage;
	
	public AudioSource fireSound;

	private PlayerScript player;
	private Vector3 MuzzleScale;

	void Awake(){
		player = Methods.getPlayer ().GetComponent<PlayerScript> ();
		MuzzleScale = Muzzle.transform.localScale;
	}

	public void startFiring(){
		StartCoroutine ("fireRoutine");
	}

	public void stopFiring(){
		StopCoroutine ("fireRoutine");
	}

	IEnumerator fireRoutine(){
		// Player death is checked before each shot, so the loop also ends on its own.
		while (!player.isPlayerDead()) {
            animateMuzzle();
			Methods.playSound(fireSound);
			yield return new WaitForSeconds (fireRate);
		}
	}

    void animateMuzzle() {
        Muzzle.SetActive(true);
        // The scale is restored before each flash, because the tween shrinks the muzzle to zero
        // over 1 second and then hides it.
        Muzzle.transform.localScale = MuzzleScale;
        LeanTween.scale(Muzzle, Vector3.zero, 1f).setOnComplete(onMuzzleComplete);
    }

    void onMuzzleComplete() {
        Muzzle.SetActive(false);
    }
}
