/*
 * Spawns the cheese prefab chosen by GameController.cheeseSelect at this object's position.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour {

    public GameObject[] cheeseList;

	void Awake () {
        Instantiate(cheeseList[GameController.cheeseSelect], transform.position, Quaternion.identity);
	}
}
