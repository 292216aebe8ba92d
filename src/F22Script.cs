using UnityEngine;
using System.Collections;

public class F22Script : MonoBehaviour {

    public Transform[] WayPoints;

	// Use this for initialization
	IEnumerator Start () {
        while (true)
        {
            // Start runs as a coroutine, so the loop yields a frame after each step.
            iTween.PutOnPath(gameObject, WayPoints, 1);
            yield return null;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
