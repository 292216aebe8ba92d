/*
 * Creates a System.Diagnostics Stopwatch in Start; startTime has no body, and stopTime returns the
 * constant 1.
 */
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class Timer : MonoBehaviour
{
	Stopwatch stopwatch;
	double seconds;
	
	string time;
	void Start(){
		stopwatch = new Stopwatch();
	}
	
	public void startTime(){
	}
	
	public float stopTime(){
		return 1f;
	}
}
