/*
 * Main-menu play button: a press shrinks it, and releasing it while still pressed starts the Level
 * scene. Escape calls the Android activity with ExitApp.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {

	private bool pressed;
	public GameObject[] minja;

	void Awake() {
		
	}

	void OnMouseDown() {
		
		pressed = true;

		transform.localScale = new Vector2(1.3f, 1.3f);
		if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundManager.buttonSound.Play();
		}
	}

	void OnMouseExit() {

		pressed = false;

		transform.localScale = new Vector2(1.4f, 1.4f);
	}

	void OnMouseUp() {
		
		transform.localScale = new Vector2(1.4f, 1.4f);

		// Leaving the button clears pressed, so dragging off it cancels the start.
		if(pressed == true) {
			GlobalVariables.gameStarted = true;
			Application.LoadLevel("Level");
		}
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			ShowExitInterstitial();
		}
	}

	void ShowExitInterstitial() {
		// Calls PorukaOdUnity with ExitApp on the current Android activity through JNI; the
		// Android back key arrives in Unity as Escape.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("PorukaOdUnity", "ExitApp");
			}
		}
	}
}
