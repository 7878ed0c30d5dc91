using UnityEngine;

//This script is just used to get the player gameobject one time, which can then be called from many other clicks

public class UnpauseGamePopup : MonoBehaviour {
	
	GameObject player;
	void Awake ()
	{
		// An object tagged Player must exist at Awake, or UnpauseGame throws.
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	//The click on the unpause button game
	public void UnpauseGame ()
	{
		// Always sets timeScale to 1, whatever value it had before.
		Time.timeScale = 1;
		GlobalVariables.gamePaused = false;
		player.GetComponent<PlayerControlls> ().enabled = true;
	}
}
