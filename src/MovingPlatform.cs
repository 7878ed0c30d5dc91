/*
 * Drives one platform of a vertical climb: each instance slides left and right across the screen,
 * and when a collider tagged GroundCheck enters its trigger it spawns the next platform higher up.
 * Start picks a random direction and derives a symmetric horizontal limit from the camera width
 * and this platform's collider width, and FixedUpdate bounces the platform between those limits.
 * The spawn step reads the shared score to choose a difficulty tier, sets the new platform's speed
 * and sprite width, and stores that speed in GlobalVariables.lastPlatformSpeed. It then raises
 * LevelManager.platformPositionY and tells the player object which platform it now stands on.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

    private float cameraWidth;
    private float platformWidth;
	/// <summary>
	/// Half of the travel span in world x. It is public, but Start overwrites it, so a value set in
	/// the Inspector does not survive.
	/// </summary>
	public float platformMovingDistance;
	/// <summary>
	/// Chosen at random in Start and flipped by FixedUpdate at each limit.
	/// </summary>
	public bool directionRight;
	/// <summary>
	/// Prefab cloned for the next platform. Start replaces it with LevelManager's platform
	/// reference.
	/// </summary>
	public GameObject platform;
	/// <summary>
	/// Start sets it to 1.28 by 1.28. OnTriggerEnter2D then overwrites it with the size just given
	/// to the spawned clone, so it does not describe this platform's own collider.
	/// </summary>
	private Vector2 colliderSize;		// For setting platform collider size.
	private GameObject levelManager;            // The game manager which holds all common variables used by multiple objects.
	/// <summary>
	/// Units per second along x. For a spawned platform the spawner sets this right after
	/// Instantiate, and the clone's Start leaves it untouched.
	/// </summary>
	public float speed;

    // Sprites
    public Sprite platformTypeOne;
    public Sprite platformTypeTwo;
    public Sprite platformTypeThree;
    public Sprite platformTypeFour;
    public Sprite platformTypeFive;
    public Sprite platformTypeSix;
    public Sprite platformTypeSeven;
    public Sprite platformTypeEight;
    public Sprite platformTypeNine;
    public Sprite platformTypeTen;
    public Sprite platformTypeEleven;
    public Sprite platformTypeTwelve;

    /// <summary>
    /// Runs before this platform's first physics step. For a clone, that is after the spawner has
    /// resized its collider, so platformWidth reflects the width of the chosen sprite.
    /// </summary>
    private void Start() {

        colliderSize = new Vector2(1.28f, 1.28f);

        // Found by name; the spawn step reuses this reference for the platform prefab and the
        // running spawn height.
        levelManager = GameObject.Find("LevelManager");
        platform = levelManager.GetComponent<LevelManager>().platform;

        // Integer Random.Range excludes its max, so this yields 0 or 1, giving each direction an
        // even chance.
        int random = Random.Range(0, 2);

        if (random == 0) {
            directionRight = false;
        }
        else {
            directionRight = true;
        }

        // Visible world width of the orthographic camera: with orthographicSize 5 and aspect
        // 0.5625 this is 10 × 0.5625 = 5.625 units.
        cameraWidth = (2f * Camera.main.orthographicSize) * Camera.main.aspect;
        platformWidth = gameObject.GetComponent<BoxCollider2D>().bounds.size.x;

        // The centre may move to ±(half the screen width minus half the platform width) in world
        // x. With width 5.625 and a 2.3 collider the limit is 2.8125 − 1.15 = 1.6625.
        platformMovingDistance = cameraWidth / 2 - platformWidth / 2;
    }

    /// <summary>
    /// Moves by speed × step time each physics step, and inside FixedUpdate Time.deltaTime is the
    /// fixed step, so speed 4 with a 0.02 step moves 0.08 units. The direction flips only once a
    /// limit is reached or passed, so the platform can overshoot by up to one step.
    /// </summary>
    void FixedUpdate() {


        if (directionRight == true) {
            transform.Translate(Vector2.right * Time.deltaTime * speed);

            if (transform.position.x >= platformMovingDistance) {
                directionRight = !directionRight;
            }
        }
        else if (directionRight == false) {
            transform.Translate(-Vector2.right * Time.deltaTime * speed);

            if (transform.position.x <= -platformMovingDistance) {
                directionRight = !directionRight;
            }
        }
    }

    /// <summary>
    /// Each entry of a GroundCheck-tagged collider runs one spawn of a new platform.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {

        if (coll.tag == "GroundCheck") {

            // Placeholder value. Every score branch below assigns an index from 0 to 11, so the
            // switch's default is not taken from here.
            int randomPlatform = 12;

            GameObject newPlatform;

            // Score tiers are 192 wide: below 192, then 192 to 383, and so on up to 1343, with
            // 1344 and above in the final else. Higher tiers draw lower sprite indices, which are
            // narrower platforms, and higher speed ranges.
            if (GlobalVariables.score < 192) {

                // Integer range 6 to 11: the six widest sprites.
                randomPlatform = Random.Range(6, 12);

                // Spawn x is random between -4 and 4, and y is LevelManager's running spawn
                // height. The clone gets its own Start, which sets its direction and travel limit.
                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                // Float Random.Range includes both ends, so the speed starts between 3 and 5
                // before adjustment.
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(3f, 5f);

                // Pushes the new speed away from the previous spawn's speed when they are less
                // than 1.5 apart. With last 4.0, a new 4.7 (difference 0.7) becomes 5.7, and a new
                // 3.5 (difference -0.5) becomes 2.5. An exact tie or a gap of 1.5 or more keeps
                // the speed, and in every case the final value becomes lastPlatformSpeed.
                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else if ((GlobalVariables.score >= 192) && (GlobalVariables.score < 384)) {
                // Same steps as the first tier, with indices 4 to 11 and speed 3 to 5.6. Here a
                // slightly faster new speed is raised by 0.6 instead of 1.0: last 4.0 and new 4.5
                // gives 5.1.
                randomPlatform = Random.Range(4, 12);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(3f, 5.6f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 0.6f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else if ((GlobalVariables.score >= 384) && (GlobalVariables.score < 576)) {
                // Indices 4 to 9 drop the two widest sprites; speed is 3.4 to 6.0.
                randomPlatform = Random.Range(4, 10);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(3.4f, 6.0f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else if ((GlobalVariables.score >= 576) && (GlobalVariables.score < 768)) {
                // Indices 2 to 9; speed 3.4 to 6.6.
                randomPlatform = Random.Range(2, 10);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(3.4f, 6.6f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else if ((GlobalVariables.score >= 768) && (GlobalVariables.score < 960)) {
                // Indices 2 to 7; speed 3.8 to 7.2.
                randomPlatform = Random.Range(2, 8);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(3.8f, 7.2f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -=1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else if ((GlobalVariables.score >= 960) && (GlobalVariables.score < 1152)) {
                // Indices 1 to 7; speed 3.8 to 7.8.
                randomPlatform = Random.Range(1, 8);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(3.8f, 7.8f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else if ((GlobalVariables.score >=1152) && (GlobalVariables.score < 1344)) {
                // Indices 1 to 5; speed 4.2 to 8.6.
                randomPlatform = Random.Range(1, 6);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(4.2f, 8.6f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
            }
            else {
                // Final tier, for a score of 1344 and up: only the four narrowest sprites (0 to 3)
                // and speed 4.6 to 9.2. After adjustment the speed can reach 3.6 or 10.2.
                randomPlatform = Random.Range(0, 4);

                newPlatform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY), platform.transform.rotation) as GameObject;
                newPlatform.GetComponent<MovingPlatform>().speed = Random.Range(4.6f, 9.2f);

                if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed += 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else if ((newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed > -1.5f) && (newPlatform.GetComponent<MovingPlatform>().speed - GlobalVariables.lastPlatformSpeed < 0)) {
                    newPlatform.GetComponent<MovingPlatform>().speed -= 1.0f;
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }
                else {
                    GlobalVariables.lastPlatformSpeed = newPlatform.GetComponent<MovingPlatform>().speed;
                }                
            }

            // Gives the clone the sprite for its index and a matching box. The width grows from
            // 2.3 to 5.12 as the index rises, the height stays 0.55, and indices 4, 5 and 11 shift
            // the box slightly down. The clone's Start later reads this width to set its travel
            // limit.
            switch (randomPlatform) {
                case 0:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeOne;
                    colliderSize = new Vector2(2.3f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 1:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeTwo;
                    colliderSize = new Vector2(2.56f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 2:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeThree;
                    colliderSize = new Vector2(2.81f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 3:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeFour;
                    colliderSize = new Vector2(3.07f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 4:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeFive;
                    colliderSize = new Vector2(3.22f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.02f);
                    break;

                case 5:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeSix;
                    colliderSize = new Vector2(3.58f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.03f);
                    break;

                case 6:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeSeven;
                    colliderSize = new Vector2(3.84f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0f, 0);
                    break;

                case 7:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeEight;
                    colliderSize = new Vector2(4.1f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 8:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeNine;
                    colliderSize = new Vector2(4.35f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 9:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeTen;
                    colliderSize = new Vector2(4.61f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 10:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeEleven;
                    colliderSize = new Vector2(4.86f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
                    break;

                case 11:
                    newPlatform.GetComponent<SpriteRenderer>().sprite = platformTypeTwelve;
                    colliderSize = new Vector2(5.12f, 0.55f);
                    newPlatform.GetComponent<BoxCollider2D>().size = colliderSize;
                    newPlatform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.02f);
                    break;

                // Leaves the prefab's sprite and collider as they are.
                default:
                    break;
            }

            // The next spawn goes 7 units above this one.
            levelManager.GetComponent<LevelManager>().platformPositionY += 7.0f;
            // Sound counts as on only when the stored Sound value is exactly 1.
            if (PlayerPrefs.GetInt("Sound") == 1) {
                SoundManager.land.Play();
            }
            if (PlayerPrefs.GetInt("Sound") == 1) {
                // Landing ends any tooLongStandingSound that is playing; this check is skipped
                // when sound is off.
                if (SoundManager.tooLongStandingSound.isPlaying == true) {
                    SoundManager.tooLongStandingSound.Stop();          
                }
            }

            // Records the landing time, in seconds since the level loaded, in the shared
            // GlobalVariables.
            GlobalVariables.platformDestroyTime = Time.timeSinceLevelLoad;
            // Hands this platform (the one landed on, not the new clone) to the player, whose
            // FixedUpdate then follows its x position.
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControlls>().activePlatform = gameObject;
        }
    }

    /// <summary>
    /// Destroys this platform's GameObject; Unity performs the removal at the end of the current
    /// frame.
    /// </summary>
    private void DestroyGameobject() {
        Destroy(gameObject);
    }
}
