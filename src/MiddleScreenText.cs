/*
 * A center-screen message that starts hidden, is shown or hidden through EnableText and
 * DisableText, and wobbles about z with a sine of time.
 */
using UnityEngine;
using UnityEngine.UI;
public class MiddleScreenText : MonoBehaviour
{
	Text text;
	public float wiggleRate;
	public float wiggleSpeed;
	void Start ()
	{
		text = GetComponent<Text>();
		text.enabled = false;
	}
	void Update ()
	{
		Vector3 rotation = text.transform.eulerAngles;
		rotation.z = Mathf.Sin(Time.time * wiggleSpeed) * wiggleRate;
		text.transform.eulerAngles = rotation;
	}
	public void EnableText(string str)
	{
		text.enabled = true;
		text.text = str;
	}
	public void DisableText()
	{
		text.enabled = false;
	}
}
