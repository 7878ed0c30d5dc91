/*
 * Pause-menu button that leaves the run for the main menu after a press and release on it.
 */
using UnityEngine;

public class HomeButtonPause : MonoBehaviour {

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
			GlobalVariables.gameStarted = true;
			// Runs the popup's UnpauseGame before the scene changes, so the pause does not carry
			// over into the menu.
			GameObject.Find ("PauseMenuPopupAnimationHolder").GetComponent<UnpauseGamePopup>().UnpauseGame ();
			Application.LoadLevel("MainMenu");
		}
	}
}
