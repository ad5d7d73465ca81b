/*
 * Raises the shared score bonus by one each time this object's trigger touches a checkpoint.
 */
using UnityEngine;

public class AbilityBonusScore : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Checkpoint")
		{
			PlayerController.scoreBonus++;
		}
	}
}
