/*
 * Retry button that works like the play button: it shrinks to 0.4 when pressed, returns to 0.6 at
 * rest, cancels if the pointer drags off, and reloads the Level scene on release.
 */
using UnityEngine;

public class RetryButton : MonoBehaviour {

	private bool pressed;

	void OnMouseDown() {

		transform.localScale = new Vector2(0.4f, 0.4f);
		pressed = true;

		if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundManager.buttonSound.Play();
		}
	}
	
	void OnMouseExit() {

		pressed = false;

		transform.localScale = new Vector2(0.6f, 0.6f);
	}
	
	void OnMouseUp() {
		
		transform.localScale = new Vector2(0.6f, 0.6f);
		
		if(pressed == true) {
			GlobalVariables.gameStarted = true;
			Application.LoadLevel("Level");
		}
	}
}
