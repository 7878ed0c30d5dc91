using UnityEngine;
using System.Collections;

public class DontDestroyOnLoad : MonoBehaviour {


	//Time in seconds for the screen to stay
    public float delay = 3.0f;

    // Use this for initialization
    IEnumerator Start () 
    {
		// Keeps this screen up for delay seconds, then loads MainMenu.
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("MainMenu");
    }
}
