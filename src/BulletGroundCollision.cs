using UnityEngine;

/// <summary>
/// Spawns the impact effect and removes whatever this object collides with.
/// </summary>
public class BulletGroundCollision : MonoBehaviour {
	public GameObject particleBoom;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision collision)
	{
		// The spawned particle uses the prefab's own transform, not the contact point.
		GameObject particle = (GameObject)Instantiate (particleBoom);
		Destroy(collision.gameObject);
	}
}
