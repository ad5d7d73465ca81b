/*
 * Builds the cheese shop list and drives its selection. Awake spawns one button per entry, fills
 * it from that entry and parents it here, wiring the button to browse the entry and its price
 * label to request a purchase. Browsing copies the entry's mesh, material, text and stats into the
 * preview panel and makes it the cheese for play only if already unlocked. A purchase request
 * opens the confirm window only when the score covers the price.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CheeseListManager : MonoBehaviour
{
	public int selectIndex = 0;
	public GameObject buttonPrefab;
	public CheesePreviewPanel cheesePreview;

	public BuyConfirmScript buyConfirm;
	public List<CheeseButtonInit> cheeseButtonList;

	void Awake ()
	{
		for (int i = 0; i < cheeseButtonList.Count; i++)
		{
			GameObject clone;
			clone = Instantiate(buttonPrefab) as GameObject;

			CheeseListButton button = clone.GetComponent<CheeseListButton>();
			GameObject priceLabelObject = button.priceLabelObject;
			Button priceButton = priceLabelObject.GetComponent<Button>();

			button.nameText.text = cheeseButtonList[i].cheeseName;
			button.buyPrice = cheeseButtonList[i].cheesePrice;
			// The list position also indexes GameController.cheeseUnlocked and cheeseSelect, so
			// the list order must match them.
			button.buttonIndex = i;
			button.buttonImage.sprite = cheeseButtonList[i].cheeseImage;
			// button is declared inside the loop, so each closure reads its own button's index.
			button.button.onClick.AddListener(() => ListSelect(button.buttonIndex));
			priceButton.onClick.AddListener(() => ShowBuyConfirm(button.buttonIndex));
			// Parenting here lets each button's Start find this manager through transform.parent.
			clone.transform.SetParent(transform);
			// SetParent keeps the world transform by default, which can change local scale; this
			// restores it to one.
			clone.transform.localScale = Vector3.one;
		}
		
	}
	void Start()
	{
		// Start runs after every Awake, so the buttons exist before the saved choice is previewed.
		ListSelect(GameController.cheeseSelect);
	}
	void Update () 
	{

	}
	void ListSelect(int select)
	{

		selectIndex = select;
		cheesePreview.modelMeshFilter.mesh = cheeseButtonList[select].prevMesh;
		cheesePreview.modelMeshRenderer.material = cheeseButtonList[select].prevMaterial;
		cheesePreview.previewName.text = cheeseButtonList[select].cheeseName;
		cheesePreview.previewDescription.text = cheeseButtonList[select].cheeseDescription;
		cheesePreview.previewAbilityText.text = "Special: " + cheeseButtonList[select].cheeseAbility;
		cheesePreview.previewBounciness = cheeseButtonList[select].statBounce;
		cheesePreview.previewWeight = cheeseButtonList[select].statWeight;
		cheesePreview.previewSize = cheeseButtonList[select].statSize;
		// A locked entry can be previewed but never becomes the cheese for play.
		if(GameController.cheeseUnlocked[select])
		{
			GameController.cheeseSelect = select;
		}
	}
	void ShowBuyConfirm(int i)
	{

		// Set before opening because the confirm window reads selectIndex to name and price the
		// cheese.
		selectIndex = i;
		// e.g. score 90 against price 100 opens nothing; score 100 opens the window.
		if(GameController.score >= cheeseButtonList[selectIndex].cheesePrice)
			{
				buyConfirm.ShowConfirmWindow();
				
			}
		else
		{
		}
	}
}
