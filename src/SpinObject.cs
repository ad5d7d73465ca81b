/*
 * Turns this object about its local y axis at 50 degrees per second.
 */
using UnityEngine;

public class SpinObject : MonoBehaviour
{
	void Update ()
	{
		transform.Rotate(new Vector3(0,Time.deltaTime * 50,0));
	}
}
