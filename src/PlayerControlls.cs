/*
 * Moves the player. While grounded, the player is carried with activePlatform at horizontal offset
 * deltaX, and a tap jumps when the game has started, is not paused and the player is alive.
 * MovingPlatform sets activePlatform on landing, and a jump clears it.
 */
using UnityEngine;

public class PlayerControlls : MonoBehaviour {
	

	public float jumpForce;
	public bool grounded;
	public Transform groundCheck;
	public float groundRadius;
	public LayerMask whatIsGround;
	public GameObject activePlatform;
	public float deltaX;
	private Animator anim;

	void Start () {
		
		GlobalVariables.dead = false;
		activePlatform = null;
		anim = GetComponent<Animator>();
	}

	void FixedUpdate () {
        
		// Each physics step sets x to the platform's x plus deltaX, so the player rides the
		// platform while physics keeps control of y.
		if(grounded) {
            Vector2 temp = rigidbody2D.transform.position;

            if (activePlatform != null) {
                temp.x = activePlatform.transform.position.x + deltaX;
            }

            rigidbody2D.transform.position = temp;
		}

		anim.SetFloat("vSpeed", rigidbody2D.velocity.y);
		anim.SetBool("Grounded", grounded);
	}

    /// <summary>
    /// Each physics step spent touching RightCollider moves the offset 0.2 units left, and each
    /// step touching LeftCollider moves it 0.2 units right.
    /// </summary>
    void OnCollisionStay2D(Collision2D coll) {
        if (coll.gameObject.name == "RightCollider") {
            deltaX -= 0.2f;
        }
        else if (coll.gameObject.name == "LeftCollider") {
            deltaX += 0.2f;
        }
    }

	void Update () {

        if (Input.GetMouseButtonDown(0) && grounded && GlobalVariables.gameStarted && !GlobalVariables.gamePaused && !GlobalVariables.dead) {
            Vector2 velocity = rigidbody2D.velocity;
            // Adds jumpForce to the current vertical speed rather than replacing it.
            velocity.y += jumpForce;
            rigidbody2D.velocity = velocity;
            grounded = false;

            anim.SetTrigger("Jump");

            if (PlayerPrefs.GetInt("Sound") == 1) {
                SoundManager.jump.Play();
            }
            if (PlayerPrefs.GetInt("Sound") == 1) {
                if (SoundManager.tooLongStandingSound.isPlaying == true) {
                    SoundManager.tooLongStandingSound.Stop();
                    // This reset runs only when sound is on and the standing sound was playing.
                    GlobalVariables.platformDestroyTime = 9999999f;
                }
            }

            // Plays the platform's Animation before the player lets go of it; clearing
            // activePlatform stops FixedUpdate from pulling the player back to it.
            if (activePlatform != null) {
                activePlatform.animation.Play();
            }

            activePlatform = null;
        }
	}
}
