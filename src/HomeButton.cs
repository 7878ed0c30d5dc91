/*
 * Button that loads the main menu on a release that follows a press on it, with the same shrink
 * and flag rules as the other menu buttons.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {

	bool pressed;

	void OnMouseDown()
	{
		transform.localScale = new Vector2(0.4f, 0.4f);
		pressed = true;
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundManager.buttonSound.Play();
		}
	}

	void OnMouseExit()
	{
		pressed = false;
		transform.localScale = new Vector2(0.6f, 0.6f);
	}

	void OnMouseUp()
	{
		transform.localScale = new Vector2(0.6f, 0.6f);
		if(pressed == true)
		{
			// Sets gameStarted to true before the menu scene loads.
			GlobalVariables.gameStarted = true;
			Application.LoadLevel("MainMenu");
		}
	}
}
