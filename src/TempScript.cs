/*
 * On Start, creates an AsLevelManager with the value 50 and counts i from 1 up to its
 * getTotalEnemies result.
 */
using UnityEngine;

public class TempScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		AsLevelManager manager = new AsLevelManager (50);
		for (int i = 1; i < manager.getTotalEnemies (); i++) {
		}
	}
}
