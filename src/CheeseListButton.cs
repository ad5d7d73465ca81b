/*
 * Per-frame styling for one entry in the cheese shop list, plus the serializable record each entry
 * is built from. The list manager fills in name, price and index before Start runs; Start finds
 * that manager on the parent and writes the price label. Each frame the button colors itself by
 * locked state and browsing selection, tints the price label by affordability, hides the label
 * once unlocked, and shows the indicator on the cheese chosen for play.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheeseListButton : MonoBehaviour
{
	public Text nameText;
	public int buyPrice;
	public int buttonIndex;
	public Image buttonImage;
	public Button button;
	public GameObject priceLabelObject;

	Text priceLabelText;
	Image priceLabelImage;
	public GameObject selectIndicator;
	CheeseListManager cheeseListManager;

	Image objectImage;

	void Start()
	{
		// Works because the list manager parents each button under itself in Awake.
		cheeseListManager = transform.parent.GetComponent<CheeseListManager>();
		objectImage = GetComponent<Image>();
		priceLabelImage = priceLabelObject.GetComponent<Image>();
		priceLabelText = priceLabelObject.GetComponentInChildren<Text>();
		priceLabelText.text = buyPrice.ToString() + " c$";
		
	}
	void Update()
	{
		// Locked entries show yellow when browsed and orange otherwise; unlocked entries are green
		// whatever the selection.
		if(!GameController.cheeseUnlocked[buttonIndex])
		{
			//not unlocked
			if(cheeseListManager.selectIndex == buttonIndex)
			{
				objectImage.color = new Color(1f,1f,0.2f);
			}
			else
			{
				objectImage.color = new Color(1f,0.6f,0.2f);
			}
		}
		else
		{
			//unlocked
			objectImage.color = new Color(0f, 0.8f,0.3f);
		}

		// The tint is set only while the label is active, so a label switched on below gets its
		// color on the next frame.
		if(priceLabelObject.activeInHierarchy)
		{

			// Red when the price exceeds the score, e.g. price 100 with score 99; green from score
			// 100 up.
			if(buyPrice > GameController.score )
			{
				priceLabelImage.color = Color.red;
			}
			else
			{
				priceLabelImage.color = Color.green;
			}
		}		

		if(GameController.cheeseUnlocked[buttonIndex])
		{
				priceLabelObject.SetActive(false);
			
		}
		else
		{
				priceLabelObject.SetActive(true);
		}
		// Marks the cheese chosen for play, which can differ from the one being browsed
		// (selectIndex).
		if(GameController.cheeseSelect == buttonIndex)
		{
			selectIndicator.SetActive(true);
		}
		else
		{
			selectIndicator.SetActive(false);
		}
	}
}
/// <summary>
/// One cheese as edited in the Inspector; its position in the manager's list becomes the button
/// index.
/// </summary>
[System.Serializable]
public class CheeseButtonInit
{
	public string cheeseName;
	[HideInInspector]
	public int cheeseIndex;
	public int cheesePrice;
	public Sprite cheeseImage;
	public int statWeight;
	public int statBounce;
	public int statSize;
	public string cheeseDescription;
	public string cheeseAbility;
	public Mesh prevMesh;
	public Material prevMaterial;

}
