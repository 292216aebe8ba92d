/*
 * Holds the pooled enemy rocket, machine-gun bullet and fire effect prefabs, and exposes the most
 * recently awakened handler through Instance. Awake creates each pool with its inspector quantity,
 * and each getter spawns one pooled object at the given position.
 */
using UnityEngine;

public class PoolHandler : MonoBehaviour{
    public EnemyRocketScript enemyRocketPrefab;
    public int enemyRocketQuantity;

    public EnemyBigMgBulletScript mgPrefab;
    public int mgQuantity;

    public FireEffectParticleScript fireEffectPrefab;
    public int fireEffectQuantity;

	public static PoolHandler Instance { get; private set;}

	void Awake(){
		// Instance is set in Awake, so other scripts can use it from Start onward; a second
		// PoolHandler would replace it.
		Instance = this;
        ObjectPool.CreatePool<FireEffectParticleScript>(fireEffectPrefab, fireEffectQuantity);
        ObjectPool.CreatePool<EnemyRocketScript>(enemyRocketPrefab, enemyRocketQuantity);
        ObjectPool.CreatePool<EnemyBigMgBulletScript>(mgPrefab, mgQuantity);
	}

    public EnemyRocketScript getEnemyRocket(Vector3 pos) {
        EnemyRocketScript rocket = ObjectPool.Spawn<EnemyRocketScript>(enemyRocketPrefab, pos);
        return rocket;
    }

    public EnemyBigMgBulletScript getEnemyMgBullet(Vector3 pos) {
        EnemyBigMgBulletScript bullet = ObjectPool.Spawn<EnemyBigMgBulletScript>(mgPrefab, pos);
        return bullet;
    }    

    public FireEffectParticleScript getFireEffect(Vector3 position) {
        FireEffectParticleScript effect = ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab, position);
        return effect;
    }
}
