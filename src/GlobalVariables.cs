/*
 * Static game state that the other scripts read and write. Each Awake resets the run values. The
 * first instance survives scene loads, and any later copy destroys itself.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {

	public static bool gamePaused;
	public static int score;
	public static bool dead;
	public static float lastPlatformSpeed;
	public static bool gameStarted = false;
	public static int numberOfCrashes;
	public static float platformDestroyTime;

	public static int gamesInSession;

	public static GlobalVariables globalVariables;

	private void OnLevelWasLoaded(int level)
	{
	}

	void Awake ()
	{
		numberOfCrashes = 0;
		if(globalVariables == null)
		{
			DontDestroyOnLoad (gameObject);
			
			globalVariables = this;
		}
		else if(globalVariables != this)
		{
			Destroy (gameObject);
		}

		// These resets run in a duplicate too, because Destroy is deferred, so every load of a
		// scene holding this object restarts the run state.
		platformDestroyTime = 7000f;
		gameStarted = false;
		gamePaused = false;
		dead = false;
		lastPlatformSpeed = 0f;
		score = 0;
		// Seeds the preferences so later GetInt reads find 0.
		if(!PlayerPrefs.HasKey("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore", 0);
		}
		if(!PlayerPrefs.HasKey("MinjaIndex"))
		{
			PlayerPrefs.SetInt("MinjaIndex", 0);
		}
	}


}
