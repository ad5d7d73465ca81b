/*
 * Draws the shared ability charge as a bar whose width tracks the charge, turning it bright when
 * the charge changes and fading it otherwise; it goes fully transparent when the bar is off.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChargeBarValue : MonoBehaviour 
{
	RectTransform rectTransform;
	Image image;
	public Image holderImage;
	float scale;
	float lastCharge;
	float alpha;
	void Start () 
	{
		alpha = 0.85f;
		lastCharge=PlayerAbility.charge;
		rectTransform = gameObject.GetComponent<RectTransform>();
		image = GetComponent<Image>();
	}
	void Update () 
	{
		if(PlayerAbility.barOn)
		{
			// Maps charge 0–100 to a width of 0–150, e.g. charge 40 gives 60.
			scale = (PlayerAbility.charge/100) *150;
			rectTransform.sizeDelta = new Vector2(scale, 13);

			// lastCharge holds the previous frame's value from LateUpdate, so any change resets
			// the bar to full opacity.
			if(lastCharge != PlayerAbility.charge)
			{
				alpha = 0.85f;
			}
			// Fades 0.01 per frame and stops once at or below 0.25.
			if(alpha >0.25f)
			{
				alpha -=0.01f;
			}
			image.color = new Color(1f, 0.9f, 0.2f, alpha);
			holderImage.color = new Color(1f, 0.7f, 0.1f, alpha - 0.05f);

		}
		else
		{
			image.color = new Color(0,0,0,0);
			holderImage.color = new Color(0,0,0,0);
		}

	}
	void LateUpdate()
	{
		lastCharge = PlayerAbility.charge;
	}
}
