using UnityEngine;

/// <summary>
/// Has no behaviour yet; movement is not driven from here.
/// </summary>
public class CrocodileMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
