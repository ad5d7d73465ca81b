/*
 * A victim that starts facing a random direction around the vertical axis.
 */
using UnityEngine;

public class CowBehaivour : VictimBehaviour 
{
	protected override void Start ()
	{
		base.Start();

		Vector3 EA = transform.eulerAngles;
		EA.y = Random.Range(0, 360);
		transform.eulerAngles = EA;
	}
}
