/*
 * While jump is held during an active run, pushes the body forward each physics step and spends
 * one unit of the shared charge per step.
 */
using UnityEngine;

public class AbilityGainSpeed : PlayerAbility
{
	void FixedUpdate ()
	{
		if (Input.GetButton("Jump") && charge > 0 && playerController.started && !playerController.cheeseStopped)
		{
			rigidbody.AddForce(Vector3.forward*10, ForceMode.Acceleration);

			charge --;
		}
	}
}
