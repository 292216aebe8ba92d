/*
 * Extension methods for shuffling a list in place and for setting or offsetting single components
 * of a Transform's world or local position. Because Vector3 is a struct, each setter reads the
 * whole vector, builds a new one with one component replaced and assigns it back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public static class ExtMethods {
	/// <summary>
	/// Fisher-Yates shuffle: walking n down from the end, slot n-1 swaps with a random index in [0,
	/// n-1]. Lists with 0 or 1 items are left unchanged.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list) {  
		int n = list.Count;  
		System.Random rnd = new System.Random(); 
		while (n > 1) {  
			int k = rnd.Next(0, n) % n;  
			n--;  
			T value = list[k];  
			list[k] = list[n];  
			list[n] = value;  
		}  
	}

	public static void setPosition(this Transform transform, Vector3 pos) {
		transform.position = pos;
	}

	public static void setLocalPosition(this Transform transform, Vector3 pos) {
		transform.localPosition = pos;
	}

	public static void setX(this Transform transform, float pX) {
		Vector3 v = transform.position;
		transform.position = new Vector3(pX, v.y, v.z);
	}
	public static void setY(this Transform transform, float pY) {
		Vector3 v = transform.position;
		transform.position = new Vector3(v.x, pY, v.z);
	}
	public static void setZ(this Transform transform, float pZ) {
		Vector3 v = transform.position;
		transform.position = new Vector3(v.x, v.y, pZ);
	}

	public static void setLocalX(this Transform transform, float pX) {
		Vector3 v = transform.localPosition;
		transform.localPosition = new Vector3(pX, v.y, v.z);
	}
	
	public static void setLocalY(this Transform transform, float pY) {
		Vector3 v = transform.localPosition;
		transform.localPosition = new Vector3(v.x, pY, v.z);
	}
	
	public static void setLocalZ(this Transform transform, float pZ) {
		Vector3 v = transform.localPosition;
		transform.localPosition = new Vector3(v.x, v.y, pZ);
	}

	public static void addToLocalY(this Transform transform, float pY) {
		Vector3 v = transform.localPosition;
		transform.localPosition = new Vector3(v.x, v.y + pY, v.z);
	}
}
