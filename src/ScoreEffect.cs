/*
 * Floating score text that rises, slows for 20 steps, then sinks while fading, and destroys itself
 * after about 100 physics steps.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreEffect : MonoBehaviour
{
	public Text textObj;

	float alpha;
	float vel;
	void Start ()
	{
		alpha = 1;
		vel = 0.5f;
	}
	void FixedUpdate ()
	{
		transform.position += Vector3.up*vel;
		textObj.color = new Color(1,0.7f,0.3f, alpha);
		alpha -= 0.01f;
		vel -= 0.025f;
		if(alpha <= 0)
		{
			Destroy(gameObject);
		}
	}
}
