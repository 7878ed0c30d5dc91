using UnityEngine;

//This manager keeps the sound sources in static fields, so that they can be used from any script

public class SoundManager : MonoBehaviour {

	public static SoundManager soundManager;

	//All the sound sources
	public static AudioSource jump;
	public static AudioSource land;
	public static AudioSource gameOver;
	public static AudioSource dayToNightChange;
	public static AudioSource nightToDayChange;
	public static AudioSource pausePopup;
	public static AudioSource buttonSound;
	public static AudioSource tooLongStandingSound;

	//We set the position of the manager for each level
	void OnLevelWasLoaded () {
		// Only build indices 1 and 2 move the manager; other levels keep the last position.
		if (Application.loadedLevel == 1){
			transform.position = new Vector3 (0, -1.5f, -10);
		} else if (Application.loadedLevel == 2){
			transform.position = new Vector3 (-35.16f, 0, -10);
		}
	}

	//We set this script to not be destroyed between levels, and we bind into static fields the sound sources for the sounds
	void Awake () {
		// The first instance survives scene loads and later copies are destroyed. Destroy does not
		// stop this method, so the sources below are rebound on every Awake.
		if (soundManager == null) {
			DontDestroyOnLoad (gameObject);
			soundManager = this;
		} else if (soundManager != this) {
			Destroy (gameObject);
		}
		// Each named object must be active in the current scene; otherwise Find returns null and
		// this line throws.
		jump = GameObject.Find ("JumpSound").GetComponent<AudioSource> ();
		land = GameObject.Find ("LandOnPlatformSound").GetComponent<AudioSource> ();
		gameOver = GameObject.Find ("GameOverSound").GetComponent<AudioSource> ();
		dayToNightChange = GameObject.Find ("DayNightChangeSound").GetComponent<AudioSource> ();
		nightToDayChange = GameObject.Find ("NightDayChangeSound").GetComponent<AudioSource> ();
		pausePopup = GameObject.Find("PausePopupSound").GetComponent<AudioSource> ();
		buttonSound = GameObject.Find ("ButtonSound").GetComponent<AudioSource> ();
		tooLongStandingSound = GameObject.Find ("LongStandingOnPlatform").GetComponent<AudioSource> ();

		// GetInt returns 0 for a missing key, which would read as off, so the first run defaults
		// to on.
		if (!PlayerPrefs.HasKey ("Sound")){
			PlayerPrefs.SetInt("Sound",1);
		}
	}
}
