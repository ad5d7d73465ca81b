using UnityEngine;

public class FollowTransformOffset : MonoBehaviour 
{
	public bool followX;
	public bool followY;
	public bool followZ;
	
	GameObject player;
	Vector3 offset;
	Vector3 newpos;
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		offset = transform.position - player.transform.position;
		newpos = player.transform.position;
	}
	/// <summary>
	/// Axes not followed keep the player's starting coordinate in newpos, so the object keeps its own
	/// starting position on those axes.
	/// </summary>
	void LateUpdate () {
		
		if(followX)
			newpos.x = player.transform.position.x;

		if(followY)
			newpos.y = player.transform.position.y;

		if(followZ)
			newpos.z = player.transform.position.z;
	

		transform.position = newpos + offset;
	}
}
