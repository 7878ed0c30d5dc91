/*
 * A clickable sprite flips the saved "Sound" setting between 1 and 0 and swaps its sprite to
 * match. Awake shows the stored state. Pressing shrinks the button and plays the click if sound is
 * on. Releasing restores its size and toggles only if the pointer stayed on it.
 */
using UnityEngine;

//This class just toggles the music on/off

public class SoundButtonPause : MonoBehaviour {

	public Sprite soundOn;
	public Sprite soundOff;

	/// <summary>
	/// Cleared on exit, so dragging off cancels the toggle.
	/// </summary>
	private bool pressed;

	void Awake () {
		// Any other stored value leaves the sprite unchanged.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			this.GetComponent<SpriteRenderer> ().sprite = soundOn;
		} else if (PlayerPrefs.GetInt ("Sound") == 0) {
			this.GetComponent<SpriteRenderer> ().sprite = soundOff;
		}
	}

	void OnMouseDown () {
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			SoundManager.buttonSound.Play ();
		}
		this.transform.localScale = new Vector2 (0.4f, 0.4f);
		pressed = true;
	}
	
	void OnMouseExit () {
		this.transform.localScale = new Vector2 (0.6f, 0.6f);
		pressed = false;
	}

	void OnMouseUp () {
		this.transform.localScale = new Vector2 (0.6f, 0.6f);
		if (pressed) {
			pressed = false;
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				PlayerPrefs.SetInt ("Sound", 0);
				this.GetComponent<SpriteRenderer> ().sprite = soundOff;
			} else if (PlayerPrefs.GetInt ("Sound") == 0) {
				PlayerPrefs.SetInt ("Sound", 1);
				this.GetComponent<SpriteRenderer> ().sprite = soundOn;
			}
		}
	}
}
