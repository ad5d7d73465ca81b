/*
 * While jump is held during an active run, spins the body forward about its local x axis and
 * spends 0.25 charge per physics step.
 */
using UnityEngine;

public class AbilitySpin : PlayerAbility
{
	void FixedUpdate ()
	{
		// Caps angular speed at 10 radians per second so the torque cannot keep spinning the body
		// faster.
		playerController.rigidbody.maxAngularVelocity =10;
		if (Input.GetButton("Jump") && charge >0 && playerController.started && !playerController.cheeseStopped)
		{
			rigidbody.AddRelativeTorque(Vector3.right*3000, ForceMode.Acceleration);

			charge -= 0.25f;
		}
	}
}
