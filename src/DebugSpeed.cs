/*
 * Shows the player's forward (z) speed from its rigidbody as text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugSpeed : MonoBehaviour
{
	Text text;
 	GameObject player;
	void Start ()
	{
		text = gameObject.GetComponent<Text>();
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update ()
	{
		text.text = player.rigidbody.velocity.z.ToString();
	}
}
