/*
 * Creates a pool of ten LaserMissile instances on Awake. On fireMissile, it spawns one at the
 * torpedo or missile launch point and hands it the torpedo flag to fire.
 */
using UnityEngine;
public class PowerLaserMissile : MonoBehaviour
{
	
	public Transform missileTransform,torpedoTransform;
    
    public LaserMissile misslesPrefab;
    private void Awake()
    {
		ObjectPool.CreatePool<LaserMissile>(misslesPrefab, 10);
    }
	
	public void fireMissile(bool isTorpedo){
		LaserMissile laserObj;
		if(isTorpedo){
			laserObj = ObjectPool.Spawn<LaserMissile>(misslesPrefab,torpedoTransform.position);
		}
		else{
			laserObj = ObjectPool.Spawn<LaserMissile>(misslesPrefab,missileTransform.position);	
		}
        laserObj.fire(isTorpedo);
	}
}
