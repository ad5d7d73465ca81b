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
	}
	/// <summary>
	/// Axes not followed stay at 0 in newpos, so the object sits at its starting offset from the
	/// origin on those axes.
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
