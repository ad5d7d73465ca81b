/*
 * Shows a yes/no purchase dialog for the cheese selected in the list manager; Yes unlocks it,
 * deducts its price from the score and saves, and either button closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyConfirmScript : MonoBehaviour 
{
	public Button yesButton;
	public Button noButton;
	public Text questionText;
	public GameObject confirmPanel;
	public CheeseListManager cheeseListManager;
	public void ShowConfirmWindow()
	{
		confirmPanel.SetActive(true);
		// Listeners are cleared before adding, so opening the window again does not stack
		// duplicate purchases on one click.
		yesButton.onClick.RemoveAllListeners();
		// BuyCheese is added before ClosePanel, so the purchase runs before the panel hides.
		yesButton.onClick.AddListener(() => BuyCheese());
		yesButton.onClick.AddListener(() => ClosePanel());
		noButton.onClick.RemoveAllListeners();
		noButton.onClick.AddListener(() => ClosePanel());
		
		questionText.text = "Are you sure you want to buy \n" + cheeseListManager.cheeseButtonList[cheeseListManager.selectIndex].cheeseName + " for " + cheeseListManager.cheeseButtonList[cheeseListManager.selectIndex].cheesePrice + " c$"; 
	}
	void ClosePanel()
	{
		confirmPanel.SetActive(false);
	}
	void BuyCheese()
	{
		// Reads selectIndex when Yes is clicked, so it buys whichever entry is selected at that
		// moment.
		GameController.cheeseUnlocked[cheeseListManager.selectIndex] = true;
		GameController.score -= cheeseListManager.cheeseButtonList[cheeseListManager.selectIndex].cheesePrice;
			GameController.SaveGame();
	}
}
