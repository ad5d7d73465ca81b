/*
 * Menu button handlers that switch scenes by build index and write settings into GameController;
 * arriving in scene 1 saves the game.
 */
using UnityEngine;

public class MenuActions : MonoBehaviour
{
	void Start ()
	{
	}
	public void LoadScene(int level)
	{
		Application.LoadLevel(level);
	}
	public void SelectCheese(int cheese)
	{
		GameController.cheeseSelect = cheese;
	}
	public void AdjustVolume(float volume)
	{
		GameController.musicVolume = volume;
	}
	public void StartButton()
	{
		// First-time players go to scene 3 instead of scene 1.
		if(GameController.firstTime == true)
			{
				Application.LoadLevel(3);
			}
			else
			{
				Application.LoadLevel(1);
			}
	}
	
	
	void OnLevelWasLoaded(int level)
	{
		if(level == 1)
		{
			GameController.SaveGame();
		}
	}
	void StartGame()
	{
		Application.LoadLevel(2);
		
	}
}
