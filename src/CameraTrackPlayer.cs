using UnityEngine;

/// <summary>
/// Keeps the main camera at the player's height, never below minXAndY.y, which GroundCheck raises
/// on each landing.
/// </summary>
public class CameraTrackPlayer : MonoBehaviour {

	public Transform player;
	public Vector2 minXAndY;

	void LateUpdate () {
		// Once the player is destroyed the camera stays where it is.
		if(player != null)
		{
			float y = player.position.y;
			if(y < minXAndY.y)
				y = minXAndY.y;
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
		}
	}
}
