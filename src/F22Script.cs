using UnityEngine;

public class F22Script : MonoBehaviour {

    public Transform[] WayPoints;

	// Use this for initialization
	void Start () {
        while (true)
        {
            // This loop has no exit or yield, so Start never returns while it runs.
            iTween.PutOnPath(gameObject, WayPoints, 1);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
