/*
 * Marks a waypoint with a wait delay and reports its live transform position through getPos.
 */
using UnityEngine;

public class PointData : MonoBehaviour
{
	public float delay;
	
	private Vector3 curPos;
	
	private void Start(){
		curPos=transform.position;
	}
	
	public Vector3 getPos(){
		return transform.position;
	}
}
