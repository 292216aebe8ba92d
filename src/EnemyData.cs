/*
 * Holds only an enemy type number, set once by the constructor.
 */
using UnityEngine;

public class EnemyData {
	public int 		type;
	public EnemyData(int pType){
		type					= pType;

	}
}
