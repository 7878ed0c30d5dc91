/*
 * Ends a run when an object tagged "Player" enters this trigger. It flags the shared state as dead
 * and writes the run and best scores to the menu texts in days and hours, saving a new high score
 * if there is one. It then plays the game-over popup and sound and destroys the player. On every
 * third crash it asks the Android activity to show an ad.
 */
using UnityEngine;

public class DeathCollider : MonoBehaviour {

	private GameObject retryButton;
	private GameObject gameOverPopup;

	TextMesh score, highScore;

	void Awake ()
	{
		score = GameObject.Find ("ScoreMenu") .GetComponent<TextMesh>();
		highScore = GameObject.Find ("HighscoreMenu").GetComponent<TextMesh>();

		gameOverPopup = GameObject.Find ("GameOverPopupAnimationHolder");
	}
	
	void OnTriggerEnter2D (Collider2D coll) 
	{
		if(coll.tag == "Player")
		{
			GlobalVariables.dead = true;
			GlobalVariables.gameStarted = false;

			GlobalVariables.numberOfCrashes++;
			Debug.Log ("Number of crashes = " + GlobalVariables.numberOfCrashes);

			// Score counts hours, e.g. 50 shows "Days: 2 Hours: 2".
			score.text = "Days: " + (GlobalVariables.score/24).ToString() + " Hours: " + (GlobalVariables.score%24).ToString();
		
			// Only a strictly higher score replaces the saved one; a tie shows the stored value.
			if(GlobalVariables.score > PlayerPrefs.GetInt("HighScore"))
			{
				highScore.text = "Days: " + (GlobalVariables.score/24).ToString() + " Hours: " + (GlobalVariables.score%24).ToString();
				PlayerPrefs.SetInt("HighScore", GlobalVariables.score);
			}
			else
			{
				highScore.text  = "Days: " + (PlayerPrefs.GetInt("HighScore")/24).ToString() +  " Hours: " + (PlayerPrefs.GetInt("HighScore")%24).ToString();
			}

			gameOverPopup.animation.Play();

			if(PlayerPrefs.GetInt("Sound") == 1)
			{
				SoundManager.gameOver.Play();
			}

			if(PlayerPrefs.GetInt("Sound") == 1)
			{
				SoundManager.tooLongStandingSound.Stop();
			}

			// Sets the shared platform destroy time to a very large value for the rest of this
			// run.
			GlobalVariables.platformDestroyTime = 9999999f;

			Destroy(coll.gameObject);
			GlobalVariables.gamesInSession++;

			// The counter goes back to 0 after the ad, so the ad comes on every third crash;
			// GlobalVariables.Awake also resets it.
			if(GlobalVariables.numberOfCrashes == 3)
			{
				Debug.Log ("PUSTI REKLAMU!!! ");
				ShowInterstitial();
				GlobalVariables.numberOfCrashes = 0;
			}

		}
	}

	/// <summary>
	/// Calls "PorukaOdUnity" with "ShowAd" on the current Android activity through the UnityPlayer
	/// class, so it works only on Android.
	/// </summary>
	void ShowInterstitial()
	{
		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject objActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				objActivity.Call ("PorukaOdUnity", "ShowAd");
			}
		}
	}
}
