/*
 * Steers this object through a chain of PointData waypoints, which are children of movePointParent
 * named "1", "2" and so on. startMovement builds the list once, resets the index and runs a
 * coroutine that turns and moves toward the current point each frame. On arrival it waits for that
 * point's delay. After the last point the index wraps to zero, and StopCoroutine is called on the
 * routine unless loop is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WayPointScript : MonoBehaviour
{
	public GameObject movePointParent;
	private List<PointData> pointList;
	public bool loop;
	public float rotationSpeed;
	public float movementSpeed;
	
	private int counter;
	private float delay;
	
	void Awake(){

	}
	
	void savePoints()
	{
		// Returning early lets repeated startMovement calls reuse the first list.
		if (pointList != null) return;
		pointList= new List<PointData>();
		for(int i=0;i<movePointParent.transform.childCount;i++){
			// If a child named by its index is missing, Find returns null and GetComponent throws
			// NullReferenceException.
			PointData pointData=movePointParent.transform.Find(string.Empty+(i+1)).GetComponent<PointData>();
			pointList.Add(pointData);
		}
	}
	
	public void startMovement(){
        savePoints();
		Debug.Log("movement started");
		counter=0;
		StartCoroutine("pointMovementRoutine");
	}
	
	IEnumerator pointMovementRoutine(){
		while(true){
			yield return new WaitForEndOfFrame();
			Vector3 targetPos= pointList[counter].getPos();
			Vector3 newRotation=Quaternion.LookRotation(targetPos-transform.position).eulerAngles;
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(newRotation),rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			// Coming within 1 unit counts as arriving at the waypoint.
			if(Vector3.Distance(transform.position,targetPos)<=1f){
				yield return new WaitForSeconds(pointList[counter].delay);
				counter++;
				if(counter==pointList.Count){
					counter=0;
					if(!loop){
						StopCoroutine("pointMovementRoutine");	
					}
				}
			}
			yield return Methods._sync(this); 
		}
	}
}
