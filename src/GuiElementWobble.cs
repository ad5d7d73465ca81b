using UnityEngine;

public class GuiElementWobble : MonoBehaviour {

	Vector3 rot;
	public float wobbleRate = 10;
	public float wobbleAngle = 10;
	// Update is called once per frame
	void Update () 
	{
		rot = transform.eulerAngles;
		rot.z = Mathf.Sin(Time.time * wobbleRate) * wobbleAngle;
		transform.eulerAngles = rot;
	}
}
