/*
 * Destroys scenery and checkpoints that enter this bound, and when a hill piece leaves it,
 * destroys that piece and asks the hill generator for a new one.
 */
using UnityEngine;

public class BoundDestroyEnv : MonoBehaviour {
	public HillGenerator hillGen;
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Env")
		{
			Destroy(other.gameObject);
		}
		if(other.tag == "Checkpoint")
		{
			Destroy(other.gameObject);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Hill")
		{
			Destroy(other.gameObject);
			hillGen.CreateHillPart();
		}
	}
}
