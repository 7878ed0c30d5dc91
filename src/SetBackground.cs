/*
 * Switches the scene between day and night each time ChangeBackground is called, with
 * startBackground holding the state. From 0 it plays DayToNight forward and turns the checkpoint
 * text white; from 1 it plays the clip in reverse.
 */
using UnityEngine;

public class SetBackground : MonoBehaviour {
	
	private int startBackground;
    private TextMesh nextCheckpointText;

    void Awake() {
		startBackground = 0;
        nextCheckpointText = GameObject.Find("NextCheckpoint").GetComponent<TextMesh>();
	}

    public void ChangeBackground() {
		if(startBackground == 0) {

			animation["DayToNight"].speed = 1f;
			animation["DayToNight"].normalizedTime = 0.0f;
			animation.Play();

			if(PlayerPrefs.GetInt("Sound") == 1) {
				SoundManager.dayToNightChange.Play();
			}

            nextCheckpointText.color = new Color(1, 1, 1);

			startBackground = 1;
		}
		else {
			// Speed -1 starting at normalized time 1 plays the same clip backwards, from night
			// back to day, and the text returns to its day color.
			animation["DayToNight"].speed = -1f;
			animation["DayToNight"].normalizedTime = 1.0f;
			animation.Play();

			if(PlayerPrefs.GetInt("Sound") == 1) {
				SoundManager.nightToDayChange.Play();
			}

            nextCheckpointText.color = new Color(0.84f, 0.28f, 0.17f);

			startBackground = 0;
		}
	}
}
