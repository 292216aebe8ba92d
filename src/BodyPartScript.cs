/*
 * Passes any damage it receives to its EnemyScript unchanged.
 */
using UnityEngine;

public class BodyPartScript : MonoBehaviour {
	
	public EnemyScript  enemy;
	
	public void setDamage(float val)
	{
		enemy.setDamage(val);
	}
}
