/*
 * Spawns enemies for the current level and holds the static counters that the enemy scripts share.
 * Start sets the level's spawn quota, starts a timer that widens the pool of spawnable prefabs,
 * and schedules three repeating spawners. Each enemy's own Start raises EnemyWaveCount and
 * EnemyCount, and its death lowers EnemyCount and EneimsAll.
 */
using UnityEngine;
using System.Collections;

public class EnemiesScript : MonoBehaviour {

	public static float EnemyCount = 0;
	public static float AllEnemyCounts = 0;
	public static int EneimsAll = 0;
	public static float EnemyWaveCount = 0;
	public GameObject[] AllEnemies;
	public int Waves = 0;

	private int Count = 0;

	// Use this for initialization
	void Start () { 

		if (Application.loadedLevelName == "Level1"){
			EneimsAll = 100;
			Count = 100;
		}
		
		if (Application.loadedLevelName == "Level2"){
			EneimsAll = 150;
			Count = 150;
		}
		
		if (Application.loadedLevelName == "Level3"){
			EneimsAll = 200;
			Count = 200;
		}
		
		if (Application.loadedLevelName == "Level4"){
			EneimsAll = 300;
			Count = 300;
		}
		
		EnemyWaveCount = 0;
		EnemyCount = 0;


		StartCoroutine ("Wavetime");

		// Each repeat interval is drawn once, here. Integer Random.Range excludes its max, so
		// rocket units come every 10 to 14 seconds after a 30-second delay.
		InvokeRepeating ("RocketH", 30f, Random.Range (10, 15));
		InvokeRepeating ("F22", 40f, Random.Range (50, 60));

		InvokeRepeating ("CreatEnemies", 8.0F, Random.Range (2, 4));
	}
	
	// Update is called once per frame
	void Update () {
		AllEnemyCounts = EneimsAll;
	}
	
	void CreatEnemies(){
		// Spawns only while fewer than Count enemies have been created, no more than 10 are
		// counted alive, and the player still has health.
		if (EnemyWaveCount < Count && EnemyCount <= 10 && GameScript.HealthCount > 0){
				// Random.Range(0, Waves) picks among the first Waves prefabs, so Waves 2 spawns
				// indices 0 and 1. While Waves is still 0 the call returns 0.
				Instantiate(AllEnemies[Random.Range(0 , Waves)], new Vector3(Random.Range (20 , 25), transform.position.y, transform.position.z), AllEnemies[0].transform.rotation);
		}
	}
	
	void RocketH(){
		if (EnemyWaveCount < Count && GameScript.HealthCount > 0){
		    Instantiate(AllEnemies[4], new Vector3(Random.Range (20 , 25), -3.7f, transform.position.z), AllEnemies[0].transform.rotation);
		}
	}
	
	void F22(){
		if (EnemyWaveCount < Count && GameScript.HealthCount > 0){
		    Instantiate(AllEnemies[5], new Vector3(25.02f, 2.81f, transform.position.z), AllEnemies[5].transform.rotation);
		}
	}
	
	IEnumerator Wavetime(){
		yield return new WaitForSeconds(10);
		Waves = 2;
		yield return new WaitForSeconds(10);
		Waves = 2;
		yield return new WaitForSeconds(10);
		Waves = 3;
		yield return new WaitForSeconds(10);
		Waves = 4;
	}
}
