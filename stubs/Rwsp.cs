// Stand-in for the "Rockets - Weapon Systems Pack" (RWSP): the rocket and rocket turret members the scripts use.
using UnityEngine;

public class RWSP_Rocket : MonoBehaviour
{
	public float damage;
}

public class RWSP_RocketTurret : MonoBehaviour
{
	public Transform Target;
	public bool AimingAtTarget;
	public float damage;

	public void FireRocketTurret()
	{
		Debug.Log("RWSP_RocketTurret: fires a rocket at " + (Target != null ? Target.name : "nothing") + ", damage " + damage);
	}
}
