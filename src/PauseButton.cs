/*
 * Places the pause button, the score holder and this object relative to the ButtonsCamera
 * viewport. A click during a started, unpaused game pauses it: time freezes, the stored high score
 * is shown and the player's controls are disabled.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public GameObject player;
    private GameObject scoreHolder;
	public GameObject pauseButton;
	public TextMesh pauseHighscore;
	public Animator anim;
    public Camera buttonsCamera;

    void Start() {
        buttonsCamera = GameObject.Find("ButtonsCamera").GetComponent<Camera>();
    }

    void Awake() {
        pauseHighscore = GameObject.Find("PauseHighscoreText").GetComponent<TextMesh>();
		anim = GameObject.Find("PauseMenuPopupAnimationHolder").GetComponent<Animator>();

        Camera buttonCamera = GameObject.Find("ButtonsCamera").GetComponent<Camera>();

        // Viewport point (0.87, 0.93), near the top-right corner, converted through the
        // ButtonsCamera rather than the main camera.
        transform.position = new Vector2(buttonCamera.ViewportToWorldPoint(new Vector2(0.87f, 0f)).x, buttonCamera.ViewportToWorldPoint(new Vector2(0f, 0.93f)).y);

		player = GameObject.FindGameObjectWithTag("Player");

        scoreHolder = GameObject.Find("ScoreHolder");
        // Moving right by half the renderer width puts the score's left edge on the viewport's
        // left edge; its centre sits on the top edge.
        scoreHolder.GetComponent<Transform>().position = new Vector3(buttonCamera.ViewportToWorldPoint(Vector3.zero).x + scoreHolder.renderer.bounds.size.x / 2f, buttonCamera.ViewportToWorldPoint(Vector3.one).y, scoreHolder.transform.position.z);

        pauseButton = GameObject.Find("PauseButtonHolder");
        // Top-right corner, inset on each axis by half the button size plus 0.2 units.
        pauseButton.GetComponent<Transform>().position = new Vector3(buttonCamera.ViewportToWorldPoint(Vector3.one).x - pauseButton.renderer.bounds.size.x / 2 - 0.2f, buttonCamera.ViewportToWorldPoint(Vector3.one).y - pauseButton.renderer.bounds.size.y / 2 - 0.2f, pauseButton.transform.position.z);
    }

    private void OnMouseDown() {
        
		if(GlobalVariables.gameStarted == true) {
			if(GlobalVariables.gamePaused == false) {
				if(PlayerPrefs.GetInt("Sound") == 1) {
					SoundManager.buttonSound.Play();
				}

				PauseGame();
			}
		}
	}

	void PauseGame() {

		GlobalVariables.gamePaused = true;
		// A time scale of 0 stops FixedUpdate and scaled deltaTime, which freezes the platforms
		// and physics.
		Time.timeScale = 0;

		// The high score counts hours, so 50 is shown as Days: 2 Hours: 2.
		pauseHighscore.text = "Days: " + (PlayerPrefs.GetInt("HighScore") / 24).ToString() + " Hours: " + (PlayerPrefs.GetInt("HighScore") % 24).ToString();
		anim.Play("PauseGame");

		if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundManager.pausePopup.Play();
		}

		// Disabling PlayerControlls stops its Update and FixedUpdate, so taps cannot jump while
		// the game is paused.
		player.GetComponent<PlayerControlls>().enabled = false;
	}
}
