/*
 * Each frame, sets the attached NavMeshAgent's destination to the target transform's current
 * position, so the agent follows a moving target.
 */
using UnityEngine;

public class NavMeshTest : MonoBehaviour
{
	public Transform targetPos;

	
	NavMeshAgent self;
	


	void Awake(){
        self = GetComponent<NavMeshAgent>();
	}
	
	void Update ()
	{
		self.destination=targetPos.position;
	}
}
