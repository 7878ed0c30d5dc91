/*
 * Shows and toggles the stored Sound preference, 1 for on and 0 for off. A click counts only if
 * the pointer does not leave the button between press and release.
 */
using UnityEngine;

public class SoundButtonMainMenu : MonoBehaviour {

	public Sprite soundOn;
	public Sprite soundOff;
	private bool pressed;

    void Awake() {
		

		if(PlayerPrefs.GetInt("Sound") == 1) {
			GetComponent<SpriteRenderer>().sprite = soundOn;
		}
		else if(PlayerPrefs.GetInt("Sound") == 0) {
			GetComponent<SpriteRenderer>().sprite = soundOff;
		}

        // Same viewport point as the pause button, (0.87, 0.93), but converted through the main
        // camera; z is kept.
        transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector2(0.87f, 0f)).x, Camera.main.ViewportToWorldPoint(new Vector2(0f, 0.93f)).y, transform.position.z);
	}

	void OnMouseDown() {
		
		// The click sound checks the setting before it is toggled, so turning sound on makes no
		// click.
		if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundManager.buttonSound.Play ();
		}

		transform.localScale = new Vector2(0.9f, 0.9f);
		
		pressed = true;
	}
	
	void OnMouseExit() {
		
		transform.localScale = new Vector2(1f, 1f);
		
		pressed = false;
	}
	
	void OnMouseUp() {
		
		transform.localScale = new Vector2(1f, 1f);
		
		if(pressed == true) {
			
			pressed = false;
			
			if(PlayerPrefs.GetInt("Sound") == 1) {
				PlayerPrefs.SetInt("Sound", 0);
				GetComponent<SpriteRenderer>().sprite = soundOff;
				
			}
			else if(PlayerPrefs.GetInt("Sound") == 0){
				PlayerPrefs.SetInt("Sound", 1);
				GetComponent<SpriteRenderer>().sprite = soundOn;
			}
		}
	}
}
