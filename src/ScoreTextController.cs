/*
 * Shows the current money and shakes the label briefly whenever the score changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreTextController : MonoBehaviour 
{
	int scoreDisplay;
	float shake;
	Vector3 baseRotation;
	Vector3 rotation;
	Text text;
	void Awake ()
	{
		text = GetComponent<Text>();
		baseRotation = transform.eulerAngles;
		rotation = baseRotation;
	}
	void Update ()
	{
		text.text = "Money: " + GameController.score + " c$";
		// shake counts down from 10 one per frame, but the swing is clamped to 3 degrees, so the
		// wobble stays full size for several frames before shrinking away.
		rotation.z = baseRotation.z + Mathf.Sin(Time.time * 50) * Mathf.Clamp(shake, 0, 3);
		transform.eulerAngles = rotation;
		if(GameController.score != scoreDisplay)
		{
			shake = 10;
			scoreDisplay = GameController.score;
		}

		if(shake > 0)
			shake --;
	}
}
