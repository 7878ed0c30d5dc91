/*
 * Trigger on a child of the player. Landing on a "Platform" marks the parent's PlayerControlls
 * grounded and stores the platform and the horizontal offset from it. It also raises the camera's
 * minimum Y to its current height, asks LevelManager to change the score and zeroes vertical
 * velocity. Touching "Ground" only sets grounded.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {

	public GameObject levelManager;

	void Start ()
	{
		levelManager = GameObject.Find ("LevelManager");
	}

	void OnTriggerEnter2D (Collider2D coll) 
	{
		if(coll.gameObject.tag == "Platform")
		{
			transform.parent.GetComponent<PlayerControlls>().grounded = true;

			Debug.Log("ground check!!!");

			transform.parent.GetComponent<PlayerControlls>().activePlatform = coll.gameObject;

			// Offset from the platform's centre, e.g. this object at x 2.5 on a platform at 1.0
			// gives 1.5.
			transform.parent.GetComponent<PlayerControlls>().deltaX = (transform.position.x - transform.parent.GetComponent<PlayerControlls>().activePlatform.transform.position.x);

			// Sets the camera's lower Y limit to its current height.
			Camera.main.GetComponent<CameraTrackPlayer>().minXAndY.y = Camera.main.transform.position.y;

			levelManager.GetComponent<LevelManager>().ChangeScore();


			Vector2 v = transform.parent.gameObject.rigidbody2D.velocity;
			v.y = 0f;
			transform.parent.gameObject.rigidbody2D.velocity = v;
		}

		if(coll.gameObject.name == "Ground")
		{
			transform.parent.GetComponent<PlayerControlls>().grounded = true;
		}


	}

}
