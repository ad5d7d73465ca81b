/*
 * Base for cheese abilities; charge and barOn are static, so every ability and the charge bar
 * share one value, and Start refills it to 100.
 */
using UnityEngine;

public class PlayerAbility : MonoBehaviour
{
	protected PlayerController playerController;
	public static float charge;
	public static bool barOn;
	void Start ()
	{
		charge = 100;
		playerController = gameObject.GetComponent<PlayerController>();
	}
}
