/*
 * Describes one spawn slot: a start and a target transform, plus an isFree flag that the spawn
 * handler checks and resets.
 */
using UnityEngine;

public class SPData : MonoBehaviour
{
	public Transform startPos;
	public Transform targetPos;
	public bool isFree=true;
}
