/*
 * Registers three scene builders with Engine in build order, so Splash gets index 0, which
 * Host.Start loads first. Engine.Load first removes the old scene's objects, then runs a builder,
 * and only then wakes and starts the behaviours, so no script code runs while a builder creates
 * objects, adds components and sets fields. Level also makes inactive originals, one platform and
 * eleven characters, and hands them to LevelManager and ChangeCharacterScript for Instantiate.
 * Small helpers build cameras, children at a local height, box colliders, name-only sprites and
 * clips whose events fire when played.
 */
using UnityEngine;

// The game's three scenes in build order, built in code where Unity would load them from scene
// files: only the objects, components and values that the scripts look up or need.
static class Scenes
{
	/// <summary>
	/// Suffixes in sprite order: index i names both the field platformType plus the suffix and the
	/// sprite, so index 2 fills platformTypeThree with a sprite of that name.
	/// </summary>
	static readonly string[] platformTypes = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve" };

	public static void Register()
	{
		// Application.LoadLevel finds scenes by these names through IndexOf, so a name that is not
		// here gives -1 and nothing loads.
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("Level", Level);
	}

	static void Splash()
	{
		new GameObject("SplashScreen").AddComponent<DontDestroyOnLoad>().delay = 3f;
		GameObject soundManager = new GameObject("SoundManager");
		soundManager.AddComponent<SoundManager>();
		// Each sound is a child of SoundManager holding one AudioSource, so the sounds go when
		// SoundManager is removed.
		foreach(string sound in new[] { "JumpSound", "LandOnPlatformSound", "GameOverSound", "DayNightChangeSound", "NightDayChangeSound", "PausePopupSound", "ButtonSound", "LongStandingOnPlatform" })
			Child(soundManager, sound, 0f).AddComponent<AudioSource>();
		new GameObject("UnityAnalytics").AddComponent<UnityAnalyticsIntegration>();
	}

	static void MainMenu()
	{
		MainCamera(5f);
		new GameObject("GlobalVariables").AddComponent<GlobalVariables>();
		new GameObject("PlayButton").AddComponent<PlayButton>();
		GameObject soundButton = new GameObject("SoundButton");
		SoundButtonMainMenu toggle = soundButton.AddComponent<SoundButtonMainMenu>();
		toggle.soundOn = Sprite("soundOn");
		toggle.soundOff = Sprite("soundOff");
		soundButton.AddComponent<SpriteRenderer>();
	}

	// Objects whose Awake finds the Player are made after ChangeCharacterParticle, which spawns it.
	static void Level()
	{
		// Size 11 with aspect 0.5625 shows 12.375 by 22 units around the camera; the side
		// colliders, the DeathCollider and the background are its children, so they follow it as
		// CameraTrackPlayer moves it.
		GameObject camera = MainCamera(11f);
		camera.AddComponent<CameraTrackPlayer>();
		Box(Child(camera, "LeftCollider", 0f), 1f, 40f, false);
		Box(Child(camera, "RightCollider", 0f), 1f, 40f, false);
		// At 13 below the camera, its 2-unit trigger spans 12 to 14 below, just under the view's
		// bottom edge 11 below; Host.Fall drops a character here, and the overlap sends
		// OnTriggerEnter2D.
		GameObject deathCollider = Child(camera, "DeathCollider", -13f);
		deathCollider.AddComponent<DeathCollider>();
		Box(deathCollider, 40f, 2f, true);
		GameObject background = Child(camera, "BackgroundAnimationHolder", 0f);
		background.AddComponent<SetBackground>();
		Animation dayToNight = background.AddComponent<Animation>();
		dayToNight.clip = Clip("DayToNight");
		// AddClip registers a state under that name, so animation["DayToNight"] is not null.
		dayToNight.AddClip(dayToNight.clip, "DayToNight");

		MakeCamera("ButtonsCamera", 5f);
		new GameObject("NextCheckpoint").AddComponent<TextMesh>().color = new Color(0.84f, 0.28f, 0.17f);
		GameObject scoreHolder = new GameObject("ScoreHolder");
		scoreHolder.AddComponent<SpriteRenderer>().sprite = Sprite("scoreHolder");
		GameObject score = Child(scoreHolder, "Score", 0f);
		score.AddComponent<TextMesh>();
		new GameObject("PauseHighscoreText").AddComponent<TextMesh>();

		GameObject gameOverPopup = new GameObject("GameOverPopupAnimationHolder");
		gameOverPopup.AddComponent<Animation>().clip = Clip("GameOverPopup");
		Child(gameOverPopup, "ScoreMenu", 0f).AddComponent<TextMesh>();
		Child(gameOverPopup, "HighscoreMenu", 0f).AddComponent<TextMesh>();
		Child(gameOverPopup, "RetryButton", 0f).AddComponent<RetryButton>();
		Child(gameOverPopup, "HomeButton", 0f).AddComponent<HomeButton>();
		GameObject endGame = new GameObject("EndGameAnimationHolder");
		endGame.AddComponent<Animation>().clip = Clip("EndGame");
		Child(endGame, "EndGameDays", 0f).AddComponent<EndGameDaysClick>();
		new GameObject("Fireworks").AddComponent<ParticleSystem>();
		new GameObject("Fireworks2").AddComponent<ParticleSystem>();
		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0f, -8.19f, 0f);
		// Ground is solid and 1 high at y -8.19, so its top is at -7.69; a character stands on it
		// while its GroundCheck overlaps that edge.
		Box(ground, 40f, 1f, false);

		Sprite[] platformSprites = new Sprite[12];
		for(int i = 0; i < 12; i++)
			platformSprites[i] = Sprite("platformType" + platformTypes[i]);
		GameObject platform = new GameObject("Platform") { tag = "Platform" };
		SetPlatformSprites(platform.AddComponent<MovingPlatform>(), platformSprites);
		platform.AddComponent<SpriteRenderer>();
		platform.AddComponent<BoxCollider2D>();
		// The clip's event sends DestroyGameobject to the platform's scripts as soon as the clip
		// plays.
		platform.AddComponent<Animation>().clip = Clip("PlatformFall", "DestroyGameobject");
		// Inactive objects are not live: Find, FindObjectsOfType and the frame's broadcasts skip
		// them, and Instantiate's copy comes out active.
		platform.SetActive(false);
		GameObject[] characters = new GameObject[11];
		for(int i = 0; i < 11; i++)
			characters[i] = Character("Character" + (i + 1));

		GameObject changeCharacter = new GameObject("ChangeCharacterParticle");
		changeCharacter.AddComponent<ChangeCharacterScript>().minja = characters;
		changeCharacter.AddComponent<ParticleSystem>();
		LevelManager levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
		levelManager.platform = platform;
		levelManager.score = score;
		SetPlatformSprites(levelManager, platformSprites);
		GameObject pauseButton = new GameObject("PauseButtonHolder");
		pauseButton.AddComponent<SpriteRenderer>().sprite = Sprite("pause");
		pauseButton.AddComponent<PauseButton>();
		GameObject pausePopup = new GameObject("PauseMenuPopupAnimationHolder");
		Animator animator = pausePopup.AddComponent<Animator>();
		animator.AddState("PauseGame", Clip("PauseGame"));
		// Playing the UnpauseGame state sends the UnpauseGame message to this popup's scripts when
		// its clip plays.
		animator.AddState("UnpauseGame", Clip("UnpauseGame", "UnpauseGame"));
		pausePopup.AddComponent<UnpauseGamePopup>();
		Child(pausePopup, "ContinueButton", 0f).AddComponent<ContinueButton>();
		Child(pausePopup, "HomeButtonPause", 0f).AddComponent<HomeButtonPause>();
		GameObject soundButton = Child(pausePopup, "SoundButtonPause", 0f);
		SoundButtonPause toggle = soundButton.AddComponent<SoundButtonPause>();
		toggle.soundOn = Sprite("soundOn");
		toggle.soundOff = Sprite("soundOff");
		soundButton.AddComponent<SpriteRenderer>();
	}

	// A prefab: the original that ChangeCharacterScript instantiates.
	static GameObject Character(string name)
	{
		GameObject character = new GameObject(name) { tag = "Player" };
		PlayerControlls controls = character.AddComponent<PlayerControlls>();
		controls.jumpForce = 10f;
		character.AddComponent<Rigidbody2D>();
		character.AddComponent<Animator>();
		Box(character, 1f, 1f, false);
		// At local y -0.5, the body's bottom edge, the 0.5 by 0.2 trigger spans 0.4 to 0.6 below
		// the character's centre; Host uses its bounds as the feet.
		GameObject groundCheck = Child(character, "GroundCheck", -0.5f);
		groundCheck.tag = "GroundCheck";
		groundCheck.AddComponent<GroundCheck>();
		Box(groundCheck, 0.5f, 0.2f, true);
		// This points into the original; Instantiate re-points it to the copy's own GroundCheck.
		controls.groundCheck = groundCheck.transform;
		character.SetActive(false);
		return character;
	}

	static GameObject MainCamera(float size)
	{
		GameObject camera = MakeCamera("Main Camera", size);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		return camera;
	}

	static GameObject MakeCamera(string name, float size)
	{
		GameObject camera = new GameObject(name);
		Camera lens = camera.AddComponent<Camera>();
		lens.orthographicSize = size;
		lens.aspect = 0.5625f;
		return camera;
	}

	static GameObject Child(GameObject parent, string name, float y)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(0f, y, 0f);
		return child;
	}

	static void Box(GameObject owner, float width, float height, bool trigger)
	{
		BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static Sprite Sprite(string name)
	{
		return new Sprite { name = name };
	}

	static AnimationClip Clip(string name, params string[] events)
	{
		AnimationClip clip = new AnimationClip { name = name };
		foreach(string function in events)
			clip.AddEvent(new AnimationEvent { functionName = function });
		return clip;
	}

	// LevelManager and MovingPlatform hold the twelve sprites in fields platformTypeOne to
	// platformTypeTwelve.
	static void SetPlatformSprites(MonoBehaviour script, Sprite[] sprites)
	{
		// GetField(string) finds only public fields; a missing one gives null, and SetValue then
		// throws.
		for(int i = 0; i < 12; i++)
			script.GetType().GetField("platformType" + platformTypes[i]).SetValue(script, sprites[i]);
	}
}
