/*
 * When jump is pressed during an active run and ground is near below, spends 20 charge for an
 * instant upward velocity kick.
 */
using UnityEngine;

public class AbilityJump : PlayerAbility 
{
	void Update()
	{
		//JumpCheck:
		if(Input.GetButtonDown("Jump") && charge >0 && playerController.started && !playerController.cheeseStopped)
		{
			// Only jumps if something lies within 3.5 units straight down, so a press in mid-air
			// does nothing.
			if(Physics.Raycast(transform.position,  -Vector3.up, 3.5f))
			{
				charge -= 20;
				rigidbody.AddForce(Vector3.up*5, ForceMode.VelocityChange);
			}
		}
	}
}
