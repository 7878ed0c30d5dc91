/*
 * Pause-menu button that shrinks while pressed and resumes the game on release by playing the
 * parent Animator's "UnpauseGame" state.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

	/// <summary>
	/// Set on press and cleared when the pointer leaves, so a release only acts if the press began
	/// here and never left.
	/// </summary>
	bool pressed;

	void OnMouseDown()
	{
		pressed = true;	
		transform.localScale = new Vector2(0.4f, 0.4f);

		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundManager.buttonSound.Play();
		}
	}

	void OnMouseExit()
	{
		pressed = false;
		transform.localScale = new Vector2(0.6f, 0.6f);
    }

	void OnMouseUp()
	{
		transform.localScale = new Vector2(0.6f, 0.6f);
		if(pressed == true)
		{
			transform.parent.gameObject.GetComponent<Animator>().Play("UnpauseGame");
			if(PlayerPrefs.GetInt("Sound") == 1)
			{
				SoundManager.pausePopup.Play();
			}
		}
	}

}
