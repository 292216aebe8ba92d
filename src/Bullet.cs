using UnityEngine;

/// <summary>
/// A pooled bullet: flies straight ahead from its spawn rotation; on a hit it leaves its explosion
/// and goes back to its pool, as it does after lifeTime seconds.
/// </summary>
public class Bullet : MonoBehaviour {

	public Explosion explosionPrefab;
	public float speed = 100f;
	public float damage = 10f;
	public float lifeTime = 2f;

	float age;

	void OnEnable() {
		age = 0f;
	}

	void Update() {
		transform.position += transform.forward * speed * Time.deltaTime;
		age += Time.deltaTime;
		if (age >= lifeTime) {
			this.Recycle();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (explosionPrefab != null) {
			explosionPrefab.Spawn(transform.position);
		}
		this.Recycle();
	}

	public float getBulletDamage() {
		return damage;
	}
}
