using UnityEngine;

public class LevelManager : MonoBehaviour {

	
	public GameObject platform;

	public float platformPositionY;
	private int lastPlatformType;//dhe pozicionet joksore nga lart poshte

	private Vector2 colliderSize;//madhesia e secilit platform//veçmas colliderSize
	
	public GameObject score;
	

	
	//Perdoret per te ryshuar Spritet e secilit platform***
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
	//**** end


	private GameObject background;//animacioni i sfondit httpwww.unityanswers.comindex.php?function=show_question&question_id=329530#


	private GameObject leftCollider, rightCollider;
	
	private GameObject changeParticle;

	private GameObject scoreHolder;

	private bool changeCharacter;

	public GameObject player;


	void Awake(){

		// This default is overwritten by whichever type is chosen in Start.
		colliderSize = new Vector2(1.28f, 1.28f);

		//gjetja e gameobjektit te playerit
		player = GameObject.FindGameObjectWithTag ("Player");

		//colliderat anasore ne te dy krahet te loja per te shmangur vdekjen e playerit nga ana e tyre
		leftCollider = GameObject.Find ("LeftCollider");
		rightCollider = GameObject.Find ("RightCollider");
		
		//platformat levizin ne te dy krahet derisa platformat te "jen brenda" diten se jane kollajderat e anesoreve por nuk i prek jomi lviz kur jane brenda
		//perndryshe ne cdo kohe platformat binin ne colliderat anesore por kishte jitter ne lundrim
		//epsh mund ta konfigurojm vet gjerasinen e colliderave per here shumat lloje te platformave por mund edhe keshtu per momentin
				
		
		
		//ne ne disa aspect ratios colliderat ndryshojne sepse cdo ratio mban nje gjeresi te caktuar
		if (Camera.main.aspect > 0 && Camera.main.aspect < 0.6f) {
				
			leftCollider.transform.localPosition = new Vector2(-6.2f, leftCollider.transform.localPosition.y);
			rightCollider.transform.localPosition = new Vector2(6.2f, rightCollider.transform.localPosition.y);
				
		}
			
		else if (Camera.main.aspect >= 0.6f && Camera.main.aspect < 0.71f) {
				
			leftCollider.transform.localPosition = new Vector2(-6.7f, leftCollider.transform.localPosition.y);
			rightCollider.transform.localPosition = new Vector2(6.7f, rightCollider.transform.localPosition.y);
				}
			
			else if (Camera.main.aspect >= 0.71f) {
				
			leftCollider.transform.localPosition = new Vector2(-8f, leftCollider.transform.localPosition.y);
			rightCollider.transform.localPosition = new Vector2(8f, rightCollider.transform.localPosition.y);
			}
			

		//lidhja me skriptet
		background = GameObject.Find ("BackgroundAnimationHolder");
		changeParticle = GameObject.Find ("ChangeCharacterParticle");

		// The flag starts clear, so the first multiple of 12 in a session can change the
		// background.
		changeCharacter = false;

		// The saved index picks the starting hour count. One unit of score is one hour, so 24 is 1
		// day, 72 is 3 days and 1392 is 58 days. Each starting value equals the score at which the
		// previous index fires ChangeCharacter in ChangeScore. For example, index 0 changes
		// character at 24, and index 1 starts at 24. Any value other than 0 to 10 leaves score
		// unchanged.
		switch (PlayerPrefs.GetInt ("MinjaIndex")) {
			case 0:
				GlobalVariables.score = 0;
				break;

			case 1:
				GlobalVariables.score = 24;
				break;

			case 2:
				GlobalVariables.score = 72;
				break;

			case 3:
				GlobalVariables.score = 168;
				break;

			case 4:
				GlobalVariables.score = 288;
				break;

			case 5:
				GlobalVariables.score = 432;
				break;

			case 6:
				GlobalVariables.score = 600;
				break;

			case 7:
				GlobalVariables.score = 768;
				break;

			case 8:
				GlobalVariables.score = 960;
				break;

			case 9:
				GlobalVariables.score = 1152;
				break;

			case 10:
				GlobalVariables.score = 1392;
				break;

		}
		}
		

		void Start () {
			


		//instancoje 2 platforma fillimisht ne ekran
		//modifikoj pozicionin e y qe te jet 0
		platformPositionY = 0;
		
		//marrim nje numer te rastit nga 6 deri 7 per platforma
		int randomPlatform = Random.Range(6, 8);
		
		//e ruajme qe ta dime per ta ndryshuar qdo te krijojme nje platforme tjeter
		lastPlatformType = randomPlatform;
		

		//instancojm platformen random
		GameObject Platform;
		// The x position is random within -4 to 4. The float overload of Random.Range includes
		// both ends.
		Platform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), platformPositionY), platform.transform.rotation) as GameObject;

		//Kto na japin shpetajt e platformat dhe gjeresine e tyre
		Platform.GetComponent<MovingPlatform>().speed = Random.Range(3f, 5f);

		// Each type pairs a sprite with a matching collider width. Widths rise from 2.3 to 5.12,
		// and the height is always 0.55.
		switch (randomPlatform) {
			case 0:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeOne;
				colliderSize = new Vector2(2.3f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 1:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeTwo;
				colliderSize = new Vector2(2.56f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 2:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeThree;
				colliderSize = new Vector2(2.81f, 0.55f);// pos = 0.65, drej poshte + 0.02
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 3:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeFour;
				colliderSize = new Vector2(3.07f, 0.55f);// pos = 0.65f drej  + 0.02
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 4:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeFive;
				colliderSize = new Vector2(3.22f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				// Types Five, Six and Twelve lower the collider center slightly to fit their
				// sprites. All the other types keep it centered.
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.02f);
				break;
			
			case 5:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeSix;
				colliderSize = new Vector2(3.58f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.03f);
				break;
			
			case 6:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeSeven;
				colliderSize = new Vector2(3.84f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 7:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeEight;
				colliderSize = new Vector2(4.1f, 0.55f);// pos = 0.65f
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 8:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeNine;
				colliderSize = new Vector2(4.35f, 0.55f);// pos = 0.65
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 9:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeTen;
				colliderSize = new Vector2(4.61f, 0.55f);//pos = 0.645f
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 10:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeEleven;
				colliderSize = new Vector2(4.86f, 0.55f);// pos = 0.635
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 11:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeTwelve;
				colliderSize = new Vector2(5.12f, 0.55f);//pos = 0.65f drej = -0.02f
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.02f);
				break;
		}
		
		// Only the first platform's speed is stored here. The second platform's speed is not
		// written to GlobalVariables.
		GlobalVariables.lastPlatformSpeed = Platform.GetComponent<MovingPlatform>().speed;//ruajme speedin e platformes se fundit
				// Platforms are stacked 7 units apart. After Start, platformPositionY is 14, the
				// height of the next platform to be placed.
				platformPositionY = platformPositionY + 7;//rrites pozicionin per instim tjeter te platformes qe te distancohen nga njera tjetra me 7 unit.
				
		//kontrollojme random per platformen tjeter mos te jet sikurse platforma para
		randomPlatform = Random.Range(6, 11);
		// Loop until the second platform's type differs from the first. The rerolls draw from 0 to
		// 10, not 6 to 10, so a reroll can give a narrower platform than the first draw allows.
		while(randomPlatform == lastPlatformType) {
			//mbetemi brenda ketij while loopi duke pas mbushur kushtin num te jet i njujte me platformen e fundit, deri sa num i ri te jet i dryshem
			Debug.Log("sec platf before = " + randomPlatform);
			//ribejme random
			randomPlatform = Random.Range(0, 11);
			Debug.Log("sec platf after = " + randomPlatform);
			Debug.Log("--------------------------------");
		}
		
		
		
		//instancojm platformen tj tri me pozicinin e re nga dioneu y gjsoj shkon lart
		Platform = Instantiate(platform, new Vector2(Random.Range(-4f, 4f), platformPositionY), platform.transform.rotation) as GameObject;
		Platform.GetComponent<MovingPlatform>().speed = Random.Range(3f, 5f);
		
		switch (randomPlatform) {
			case 0:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeOne;
				colliderSize = new Vector2(2.3f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 1:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeTwo;
				colliderSize = new Vector2(2.56f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 2:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeThree;
				colliderSize = new Vector2(2.81f, 0.55f);// pos = 0.65, drej poshte + 0.02
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 3:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeFour;
				colliderSize = new Vector2(3.07f, 0.55f);// pos = 0.65f drej  + 0.02
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 4:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeFive;
				colliderSize = new Vector2(3.22f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.02f);
				break;
			
			case 5:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeSix;
				colliderSize = new Vector2(3.58f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.03f);
				break;
			
			case 6:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeSeven;
				colliderSize = new Vector2(3.84f, 0.55f);
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 7:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeEight;
				colliderSize = new Vector2(4.1f, 0.55f);// pos = 0.65f
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 8:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeNine;
				colliderSize = new Vector2(4.35f, 0.55f);// pos = 0.65
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 9:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeTen;
				colliderSize = new Vector2(4.61f, 0.55f);//pos = 0.645f
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 10:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeEleven;
				colliderSize = new Vector2(4.86f, 0.55f);// pos = 0.635
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, 0);
				break;
			
			case 11:
				Platform.GetComponent<SpriteRenderer>().sprite = platformTypeTwelve;
				colliderSize = new Vector2(5.12f, 0.55f);//pos = 0.65f drej = -0.02f
				Platform.GetComponent<BoxCollider2D>().size = colliderSize;
				Platform.GetComponent<BoxCollider2D>().center = new Vector2(0, -0.02f);
				break;
		}
		platformPositionY = platformPositionY + 7;//rrites pozicionin per instim tjeter te platformes qe te distancohen nga njera tjetra me 7 unit.

		//shfaqe score kur hapet lvli here te pare
		TextMesh t = score.GetComponent<TextMesh>();
		// score 50 shows "Days: 2 Hours: 2" through integer division and remainder by 24.
		t.text = "Days: " + (GlobalVariables.score / 24).ToString() + " Hours: " + (GlobalVariables.score % 24).ToString();
	}
	

	public void ChangeScore () {
			
		GlobalVariables.score++;
			
		TextMesh t = score.GetComponent<TextMesh>();
		// The display is refreshed after the increment, so it always shows the new hour.
		t.text = "Days: " + (GlobalVariables.score / 24).ToString() + " Hours: " + (GlobalVariables.score % 24).ToString();
			
		//dyshe boolin changeCharacter per tja mundesu perdorim per here te dyte tek krijimi i platformave
		if (GlobalVariables.score % 5 == 0) {
			changeCharacter = false;
		}
		
		// 1536 hours is 64 days. GameOver does not return early, so the rest of this method still
		// runs for that hour.
		if (GlobalVariables.score == 1536) {
				
			GameOver();
		}
		
		//d.m.th. qe pra sdo ndrrohet backgroundi kur te fillojme levelin e re
		if (GlobalVariables.score % 12 == 0 && changeCharacter == false) {

			background.GetComponent<SetBackground> ().ChangeBackground ();
		}

		
		//kur ta bajm changeProperites=false do te mundesoj re qe te zhvgendrohet pamja e pozadinit si ne qoftje se do jemi nej level ku nuk jemi zhvgendruar
		//ose pra e njeta gje do ngjete prap ose level nga 13-24
		if (GlobalVariables.score == 24 && PlayerPrefs.GetInt ("MinjaIndex") == 0) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}
		
		if (GlobalVariables.score == 72 && PlayerPrefs.GetInt ("MinjaIndex") == 1) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 168 && PlayerPrefs.GetInt ("MinjaIndex") == 2) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 288 && PlayerPrefs.GetInt ("MinjaIndex") == 3) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 432 && PlayerPrefs.GetInt ("MinjaIndex") == 4) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 600 && PlayerPrefs.GetInt ("MinjaIndex") == 5) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 768 && PlayerPrefs.GetInt ("MinjaIndex") == 6) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 960 && PlayerPrefs.GetInt ("MinjaIndex") == 7) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 1152 && PlayerPrefs.GetInt ("MinjaIndex") == 8) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}

		if (GlobalVariables.score == 1392 && PlayerPrefs.GetInt ("MinjaIndex") == 9) {
			changeParticle.GetComponent<ChangeCharacterScript>().ChangeCharacter();
			changeCharacter = true;
		}
	}

		/// <summary>
		/// Ends the run: plays the transition particles, removes the player, then starts the end
		/// animation and both firework systems. The lookups by name expect these objects to exist
		/// in the scene.
		/// </summary>
		void GameOver() {
		
			changeParticle.particleSystem.Play ();

			// The player is destroyed here. Update's 14 second check skips it from then on.
			Destroy (player);
		
			GameObject.Find ("EndGameAnimationHolder").animation.Play ();

		
			GameObject.Find ("Fireworks").particleSystem.Play ();
			GameObject.Find ("Fireworks2").particleSystem.Play ();
		}

		

		void Update () {

		//1. nqs passon me shum se 8 sec kto do te luhateshin me tepric
		if (Time.timeSinceLevelLoad - GlobalVariables.platformDestroyTime > 8 && SoundManager.tooLongStandingSound.isPlaying == false && PlayerPrefs.GetInt ("Sound") == 1) {

			SoundManager.tooLongStandingSound.Play();
		}
		
		//gameover nqs passi me shum se 14 sec nga kontaktimi i fundit
		if (Time.timeSinceLevelLoad - GlobalVariables.platformDestroyTime > 14f) {

			if (player != null) {
				player.GetComponent<PlayerControlls>().activePlatform.animation.Play();
			}

			if (PlayerPrefs.GetInt("Sound") == 1) {
				SoundManager.tooLongStandingSound.Stop();
			}
			
			// Pushing the timestamp far ahead makes both elapsed-time checks false on every later
			// frame. Without it, the platform animation would replay each frame, and the warning
			// sound would restart after being stopped. Resetting platformDestroyTime elsewhere
			// re-arms both checks.
			GlobalVariables.platformDestroyTime = 9999999f;
		}
			
	}

}
