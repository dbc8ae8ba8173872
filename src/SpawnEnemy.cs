/*
 * Spawns one of four knight prefabs, chosen at random, at the first waypoint and gives both
 * waypoints to its EnemyBehavior. Awake seeds the random generator and stores this instance in a
 * static field, through which callers reach SpawnKnight.
 */
using System;
using UnityEngine;

public class SpawnEnemy : MonoBehaviour {
	private Vector3 wayPoint1,
					wayPoint2;
	private EnemyPool enemyPool;
	private GameObject theKnight;
	private GameObject obj;

	private int knightChoice;

	public static SpawnEnemy enemySpawnner;
	public GameObject goldKnight,
					  silverKnight,
					  cooperKnight,
					  ironKnight;

	void Awake()
	{
		UnityEngine.Random.InitState(System.DateTime.Now.Second);
		enemyPool = GameObject.FindGameObjectWithTag ("ObjectPoolManager").GetComponent<EnemyPool> ();
		enemySpawnner = this;
	}

	public void SpawnKnight(Vector3 wp1, Vector3 wp2){
		wayPoint1 = wp1;
		wayPoint2 = wp2;
		// The integer overload excludes the upper bound, so the choice runs 0 to 3, one per case
		// below.
		knightChoice = UnityEngine.Random.Range (0, 4);
		switch(knightChoice){
			case 0: theKnight = goldKnight;
				break;
			case 1: theKnight = ironKnight;
				break;
			case 2: theKnight = cooperKnight;
				break;
			case 3: theKnight = silverKnight;
				break;
		}
		obj = Instantiate (theKnight, wayPoint1, Quaternion.identity) as GameObject;
		obj.GetComponent<EnemyBehavior>().SetWaypoints(wp1, wp2);
	}

}
