/*
 * On tap, resets the saved character index to the first one and loads the main menu.
 */
using UnityEngine;

public class EndGameDaysClick : MonoBehaviour {

	void OnMouseDown ()
	{
		PlayerPrefs.SetInt("MinjaIndex", 0);
		Application.LoadLevel("MainMenu");
	}
}
