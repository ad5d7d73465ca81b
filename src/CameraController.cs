/*
 * Keeps the camera at the offset from the player that it had at start, moving it every frame
 * without rotating it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	Vector3 cameraOffset;
	GameObject player;
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		cameraOffset = transform.position - player.transform.position;
	}
	void Update () 
	{
		transform.position = player.transform.position + cameraOffset;
	}
}
