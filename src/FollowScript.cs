using UnityEngine;

/// <summary>
/// Follows the target on X only, easing in over smoothTime; Y and Z stay fixed.
/// </summary>
public class FollowScript : MonoBehaviour {

	public Transform target;
	public float smoothTime;
	/// <summary>
	/// The velocity has to last between frames, or SmoothDamp could not ease.
	/// </summary>
	protected Vector2 velocity;
	// Use this for initialization
	void Start () {
		 
	}
	
	// Update is called once per frame
	void Update () {
		float newPosition = Mathf.SmoothDamp (transform.position.x, target.position.x, ref velocity.x, smoothTime);
		transform.position = new Vector3 (newPosition, transform.position.y, transform.position.z);
  
	}
}
