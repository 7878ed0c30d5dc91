/*
 * Spawns the player prefab picked by the saved "MinjaIndex" preference, points the main camera's
 * CameraTrackPlayer at it, and shows the next checkpoint day on the "NextCheckpoint" text.
 * ChangeCharacter moves the saved index on by one and replaces the current player with the next
 * prefab at the same spot. It also takes one from the shared score and points the camera and
 * LevelManager at the new player. Update keeps this object on the player so its particle system
 * plays where the swap happens. Awake must run before ChangeCharacter, because it sets both player
 * and mainCamera.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public class ChangeCharacterScript : MonoBehaviour {

	private GameObject player;
	private GameObject mainCamera;

	/// <summary>
	/// Prefabs chosen by the saved "MinjaIndex"; the index must be within this array's length, or
	/// the Instantiate calls throw.
	/// </summary>
	public GameObject[] minja;

	// Use this for initialization
	void Awake () {
		mainCamera = Camera.main.gameObject;
		// The spawned instance is found again by tag on the next line, so each prefab must carry
		// the "Player" tag.
		Instantiate(minja[PlayerPrefs.GetInt("MinjaIndex")], new Vector2(0f, -7.19f), minja[PlayerPrefs.GetInt("MinjaIndex")].transform.rotation);
		player = GameObject.FindGameObjectWithTag("Player");
		mainCamera.GetComponent<CameraTrackPlayer>().player = player.transform;

		// The label shows index plus one, e.g. index 3 gives "day 4"; an index above 10 leaves the
		// text as it was.
		switch(PlayerPrefs.GetInt("MinjaIndex"))
		{
		case 0:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 1";
			break;
		case 1:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 2";
			break;
		case 2:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 3";
			break;
		case 3:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 4";
			break;
		case 4:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 5";
			break;
		case 5:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 6";
			break;
		case 6:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 7";
			break;
		case 7:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 8";
			break;
		case 8:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 9";
			break;
		case 9:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 10";
			break;
		case 10:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 11";
			break;
		}
	}

	public void ChangeCharacter()
	{
		// The index is saved before anything reads it, so the prefab lookups and the label switch
		// below all use the new value, e.g. 2 becomes 3 and the label reads "day 4".
		PlayerPrefs.SetInt("MinjaIndex", PlayerPrefs.GetInt("MinjaIndex") + 1);

		particleSystem.Play();
		// The position is copied before Destroy so that the replacement appears where the old
		// player stood.
		Vector2 startPos = new Vector2(player.transform.position.x, player.transform.position.y);
		Destroy(player);
		// DeathCollider shows the score as hours, so each swap costs one hour.
		GlobalVariables.score--;
		// Unlike Awake, this keeps the returned instance directly instead of searching by tag.
		player = Instantiate(minja[PlayerPrefs.GetInt("MinjaIndex")], startPos, minja[PlayerPrefs.GetInt("MinjaIndex")].transform.rotation) as GameObject;
		mainCamera.GetComponent<CameraTrackPlayer>().player = player.transform;
		
		switch(PlayerPrefs.GetInt("MinjaIndex"))
		{
		case 0:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 1";
			break;
		case 1:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 2";
			break;
		case 2:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 3";
			break;
		case 3:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 4";
			break;
		case 4:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 5";
			break;
		case 5:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 6";
			break;
		case 6:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 7";
			break;
		case 7:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 8";
			break;
		case 8:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 9";
			break;
		case 9:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 10";
			break;
		case 10:
			GameObject.Find("NextCheckpoint").GetComponent<TextMesh>().text = "Next checkpoint on day 11";
			break;
		}
		// LevelManager holds its own reference to the player, which would still point at the
		// destroyed object without this line.
		GameObject.Find("LevelManager").GetComponent<LevelManager>().player = player;
		// Reports a "gameOver" analytics event carrying the new index as "Checkpoint".
		UnityAnalytics.CustomEvent("gameOver", new Dictionary<string, object>
		    {
		        { "Checkpoint", PlayerPrefs.GetInt("MinjaIndex") },
		    });
	}

	void Update()
	{
		// A destroyed player compares equal to null in Unity, so this check stops Update from
		// reading a removed transform.
		if(player!= null)
			transform.position = new Vector2(player.transform.position.x, player.transform.position.y);
	}
}
