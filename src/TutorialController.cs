/*
 * Sets the saved "played" value to 0 when this object wakes.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{
	void Awake()
	{
		PlayerPrefs.SetInt("played", 0);
	}
}
