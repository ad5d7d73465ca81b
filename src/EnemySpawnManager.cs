/*
 * Spawns a random enemy prefab on the ground near this object each time the player passes the next
 * distance mark along z, but only during an active run. The gap between marks is random between
 * distMin and distMax, and both shrink as the ad upgrade level rises.
 */
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour
{
	public GameObject[] enemyList;
	public float distMin = 10;
	public float distMax = 15;
	public float placeRandom = 10;
	GameObject player;
	PlayerController playerController;
	float currentDist;
	float distNext;
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		playerController = player.GetComponent<PlayerController>();
		currentDist = player.transform.position.z;
		distNext = currentDist + 3;

		// e.g. adUpgrade 3 gives gaps of about 8.2 to 13.2 units.
		distMin = 10 - GameController.adUpgrade/1.7f;
		distMax = 15 - GameController.adUpgrade/1.7f;
	}
	void Update ()
	{
		currentDist = player.transform.position.z;
		if(currentDist > distNext)
		{
			// Added to the previous mark, so marks keep advancing even when EnemySpawn places
			// nothing, and at most one spawn happens per frame.
			distNext += Random.Range(distMin, distMax);
			EnemySpawn();
		}
	}
	void FixedUpdate()
	{
		// A random yaw from -20 to 19 degrees each physics step gives each spawned enemy a varied
		// heading.
		transform.rotation = Quaternion.Euler(0,Random.Range(-20, 20),0);
	}
	void EnemySpawn()
	{
		if(playerController.started && !playerController.cheeseStopped)
		{
			RaycastHit hit;
			Physics.Raycast(transform.position, -Vector3.up, out hit);
			Vector3 place = hit.point + Vector3.up*2;
			Instantiate(enemyList[Random.Range(0, enemyList.Length)], place + new Vector3(Random.Range(-placeRandom, placeRandom),0,0), transform.rotation);
		}
	}
}
