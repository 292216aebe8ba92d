/*
 * Drives one pooled bomb. dropBomb shows the mesh and starts a per-frame fall. Once the bomb is
 * within 5 units of the given height, it hides the mesh, enables the particle collider and plays
 * the blast, then returns itself to the pool after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeBomb : MonoBehaviour {
	private const float RECYCLE_TIME = 1.5f;
	public ParticleSystem particles;
	public Renderer renderer;
	private float playerY, diff;
	private float speed = 120;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void onSpawn(){
		particles.Stop ();
		renderer.enabled = true; 
		particles.collider.enabled = false;
	}
	
	public void dropBomb(float pY){
		onSpawn ();
		playerY = pY;
		particles.Stop ();
		StartCoroutine ("drop");
	}
	
	IEnumerator drop(){
		while (true) {
			yield return new WaitForEndOfFrame ();
			diff = Mathf.Abs (transform.position.y - playerY);
			transform.Translate (0, -(speed * Time.deltaTime), 0);
			
			// diff is measured before this frame's move, so the bomb can end up one step of 120 ×
			// deltaTime below the 5-unit band before it explodes.
			if (diff <= 5) {
				StopCoroutine ("drop");
				playExplosion ();
			}
			yield return Methods._sync(this);
		}
	}

	void playExplosion(){
		Methods.playSound (audio);
		renderer.enabled = false; 
		particles.collider.enabled = true;
		particles.Play ();
		StartCoroutine ("recycleBomb");
	}
	
	IEnumerator recycleBomb(){
		yield return new WaitForSeconds (RECYCLE_TIME);
		particles.Stop ();
		this.Recycle<AirStrikeBomb> ();
	}
	
}
