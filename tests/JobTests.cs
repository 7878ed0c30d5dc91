/*
 * Drives the game through Host the way a player would, with one test per job of the game. Each
 * test inherits a fresh start from Game, with console output captured and Random seeded to 1, then
 * moves time with Host.Wait and acts with Click, Slide, Tap or Back. Results are read back from
 * the loaded scene name, named GameObjects and their text or sprites, PlayerPrefs, the static
 * GlobalVariables, and the lines printed for sounds, animations, particles, analytics and android
 * messages. Printed() empties its buffer, so a bare call before an action drops earlier output and
 * the next call sees only that action's lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of the game, driven as a user drives the example.
public class JobTests : Game
{
	[Fact]
	public void SplashStaysForItsDelayThenOpensTheMenu()
	{
		// Brackets the splash delay: the scene is still Splash after 2.9 s and is MainMenu by 3.1
		// s, the wait that Menu() uses.
		Host.Wait(2.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Wait(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// The splash object does not carry over into the menu scene.
		Assert.Null(GameObject.Find("SplashScreen"));
	}

	[Fact]
	public void FirstLaunchStoresDefaultsAndTheMenuResetsTheRunOnce()
	{
		// Setting every run flag and the score before the menu loads lets the asserts below prove
		// that the menu clears them.
		GlobalVariables.gameStarted = GlobalVariables.gamePaused = GlobalVariables.dead = true;
		GlobalVariables.score = 5;
		Menu();
		// Each of SoundManager's static sound fields must be bound to the object of that name, in
		// this order.
		Assert.Equal(new[] { "JumpSound", "LandOnPlatformSound", "GameOverSound", "DayNightChangeSound", "NightDayChangeSound", "PausePopupSound", "ButtonSound", "LongStandingOnPlatform" },
			new[] { SoundManager.jump, SoundManager.land, SoundManager.gameOver, SoundManager.dayToNightChange, SoundManager.nightToDayChange, SoundManager.pausePopup, SoundManager.buttonSound, SoundManager.tooLongStandingSound }.Select(s => s.gameObject.name));
		// GetInt also gives 0 for a missing key, so the HasKey check on the next line is what
		// proves the zero defaults were written.
		Assert.Equal(new[] { 1, 0, 0 }, new[] { "Sound", "HighScore", "MinjaIndex" }.Select(PlayerPrefs.GetInt));
		Assert.True(PlayerPrefs.HasKey("HighScore") && PlayerPrefs.HasKey("MinjaIndex"));
		Assert.False(GlobalVariables.gameStarted || GlobalVariables.gamePaused || GlobalVariables.dead);
		Assert.Equal(0, GlobalVariables.score);
		// Holding this object across five more seconds checks that the menu is not reloaded; a
		// reload would make Find return a new object.
		GameObject playButton = GameObject.Find("PlayButton");
		Host.Wait(5f);
		Assert.True(playButton == GameObject.Find("PlayButton"));
	}

	[Fact]
	public void SoundButtonsFlipTheSettingAndSilenceTheGame()
	{
		Menu();
		// A slide that starts on the button and leaves it is not a click, so the setting stays at
		// its default of 1.
		Host.Slide("SoundButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Host.Click("SoundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("soundOff", GameObject.Find("SoundButton").GetComponent<SpriteRenderer>().sprite.name);
		// Discards output so far, so the check below covers only starting play, two landings and
		// opening the pause popup with sound off.
		Printed();
		Host.Click("PlayButton");
		Land();
		Land();
		Host.Click("PauseButtonHolder");
		// With Sound at 0, no line starts with sound, even though these steps include jumps and
		// landings.
		Assert.DoesNotContain(Printed(), line => line.StartsWith("sound"));
		// The pause screen's button flips the same PlayerPrefs key back and shows the matching
		// sprite.
		Host.Click("SoundButtonPause");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("soundOn", GameObject.Find("SoundButtonPause").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void PlayOpensTheLevelStartedButASlideOffDoesNothing()
	{
		Menu();
		// The same slide-off rule as the sound button applies: the scene stays on the menu.
		Host.Slide("PlayButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Click("PlayButton");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.True(GlobalVariables.gameStarted);
	}

	[Fact]
	public void BackKeyOnTheMenuAsksTheActivityToExit()
	{
		Menu();
		Host.Back();
		// The game leaves by printing a request to the android side rather than quitting itself.
		Assert.Contains("android PorukaOdUnity ExitApp", Printed());
	}

	[Fact]
	public void LevelStartsWithTheSavedCharacterScoreAndTwoPlatforms()
	{
		// MinjaIndex 2 picks the third character and its start hour, 72, which shows as Days: 3
		// Hours: 0 because 72 = 3 × 24.
		Level(2);
		Assert.Equal("Character3(Clone)", Player.name);
		Assert.Equal(0f, Player.transform.position.x);
		Assert.Equal(-7.19f, Player.transform.position.y);
		Assert.Equal("Next checkpoint on day 3", Text("NextCheckpoint"));
		Assert.Equal("Days: 3 Hours: 0", Text("Score"));
		// The level starts with two platforms 7 apart, and each landing adds one more 7 higher.
		Assert.Equal(new[] { 0f, 7f }, Platforms.Select(p => p.transform.position.y));
		// These are the wall positions for the default aspect; RuleTests checks other aspects.
		Assert.Equal(-6.2f, GameObject.Find("LeftCollider").transform.localPosition.x);
		Assert.Equal(6.2f, GameObject.Find("RightCollider").transform.localPosition.x);
	}

	[Fact]
	public void PlatformsTurnWhereTheirEdgeMeetsTheScreenEdge()
	{
		Level();
		MovingPlatform[] platforms = Platforms;
		float[] lowest = { 9f, 9f }, highest = { -9f, -9f };
		// 500 frames of 0.02 s give 10 s of motion; the range checks assume each platform reaches
		// both turns in that time, and the starting extremes of ±9 lie outside any reachable x.
		for(int frame = 0; frame < 500; frame++)
		{
			Host.Wait(0.02f);
			for(int i = 0; i < 2; i++)
			{
				lowest[i] = Math.Min(lowest[i], platforms[i].transform.position.x);
				highest[i] = Math.Max(highest[i], platforms[i].transform.position.x);
			}
		}
		for(int i = 0; i < 2; i++)
		{
			// The level camera is 2 * 11 * 0.5625 wide.
			float edge = 6.1875f - platforms[i].GetComponent<BoxCollider2D>().size.x / 2f;
			// A platform may pass its turning point by up to one frame's 0.2 before it reverses.
			// For a 3.84-wide collider the edge is 6.1875 − 1.92 = 4.2675, so its highest x must
			// lie between 4.2675 and 4.4675.
			Assert.InRange(highest[i], edge, edge + 0.2f);
			Assert.InRange(lowest[i], -edge - 0.2f, -edge);
		}
	}

	[Fact]
	public void TapJumpsOnlyInAStartedGameAndDropsThePlatformLeftBehind()
	{
		Level();
		Land();
		GameObject left = Controls.activePlatform;
		// With gameStarted false, a tap must leave the character grounded.
		GlobalVariables.gameStarted = false;
		Host.Tap();
		Assert.True(Controls.grounded);
		GlobalVariables.gameStarted = true;
		Printed();
		Land();
		string[] printed = Printed();
		Assert.Contains("sound JumpSound", printed);
		Assert.Contains("animation Platform(Clone) PlatformFall", printed);
		// == null reports a destroyed object, so this shows that the platform left behind has been
		// removed, not just animated.
		Assert.True(left == null);
	}

	[Fact]
	public void LandingRidesThePlatformCountsAnHourAndAddsTheNextPlatform()
	{
		Level();
		Land();
		Assert.True(Controls.grounded);
		Transform platform = Controls.activePlatform.transform;
		Assert.Equal(0f, platform.position.y);
		Assert.Equal("Days: 0 Hours: 1", Text("Score"));
		// The landing spawns a third platform one spacing above the highest, at 14.
		Assert.Equal(new[] { 0f, 7f, 14f }, Platforms.Select(p => p.transform.position.y));
		Assert.Contains("sound LandOnPlatformSound", Printed());
		// Records the character's offset from the platform; after a second of riding, x has moved
		// but the offset is within 0.2, one frame of platform travel.
		float offset = Player.transform.position.x - platform.position.x, x = Player.transform.position.x;
		Host.Wait(1f);
		Assert.NotEqual(x, Player.transform.position.x);
		Assert.InRange(Player.transform.position.x - platform.position.x - offset, -0.2f, 0.2f);
	}

	[Fact]
	public void CameraFollowsUpAndStaysAtItsFloorWhenTheCharacterFalls()
	{
		Level();
		Land();
		Land();
		CameraTrackPlayer camera = Camera.main.GetComponent<CameraTrackPlayer>();
		Assert.Equal(Player.transform.position.y, camera.transform.position.y);
		// The floor is the camera's height when the character landed.
		Assert.Equal(0.775f, camera.minXAndY.y, 3);
		// Crash lands once more before the short jump, so the floor rises by one platform spacing,
		// from 0.775 to 7.775. The camera stays on that floor while the character falls and is
		// removed.
		Crash();
		Host.Wait(1f);
		Assert.Null(Player);
		Assert.Equal(7.775f, camera.minXAndY.y, 3);
		Assert.Equal(camera.minXAndY.y, camera.transform.position.y);
	}

	[Fact]
	public void EveryTwelveHoursTheBackgroundTurns()
	{
		Level();
		AnimationState dayToNight = GameObject.Find("BackgroundAnimationHolder").animation["DayToNight"];
		TextMesh label = GameObject.Find("NextCheckpoint").GetComponent<TextMesh>();
		Assert.Equal(new Color(0.84f, 0.28f, 0.17f), label.color);
		// Landing turns 11 into 12 hours, the first day-to-night change; 35 + 1 = 36 below is the
		// next change, back to day.
		GlobalVariables.score = 11;
		Printed();
		Land();
		string[] printed = Printed();
		Assert.Contains("animation BackgroundAnimationHolder DayToNight", printed);
		Assert.Contains("sound DayNightChangeSound", printed);
		// Speed 1 plays DayToNight forward; night to day reuses the same clip at speed −1,
		// starting from normalizedTime 1, its end.
		Assert.Equal(1f, dayToNight.speed);
		Assert.Equal(new Color(1f, 1f, 1f), label.color);
		GlobalVariables.score = 35;
		Land();
		Assert.Contains("sound NightDayChangeSound", Printed());
		Assert.Equal(-1f, dayToNight.speed);
		Assert.Equal(1f, dayToNight.normalizedTime);
		Assert.Equal(new Color(0.84f, 0.28f, 0.17f), label.color);
	}

	[Fact]
	public void CheckpointSwapsInTheNextCharacterWhereTheOldOneStood()
	{
		Level();
		Land();
		GameObject old = Player;
		// 23 + 1 = 24 is the first character's checkpoint (RuleTests lists each one), so this
		// landing swaps the character.
		GlobalVariables.score = 23;
		Printed();
		Land();
		// == null is true for the destroyed old character, yet the reference still reads its last
		// position, which the new character must match.
		Assert.True(old == null);
		Assert.Equal("Character2(Clone)", Player.name);
		Assert.Equal(old.transform.position.x, Player.transform.position.x);
		Assert.Equal(old.transform.position.y, Player.transform.position.y);
		Assert.Equal(1, PlayerPrefs.GetInt("MinjaIndex"));
		Assert.Equal("Next checkpoint on day 2", Text("NextCheckpoint"));
		// Reaching the checkpoint sends a gameOver analytics event that carries the new index.
		Assert.Contains("analytics gameOver Checkpoint=1", Printed());
		// The new character lands where it appears, which gives back the hour taken off.
		Host.Wait(0.02f);
		Assert.Equal("Days: 1 Hours: 0", Text("Score"));
	}

	[Fact]
	public void SixtyFourDaysEndTheGameAndEndGameDaysOpensTheMenu()
	{
		Level(10);
		// Character 11 starts at 1392 hours, the tenth checkpoint, which is 58 × 24.
		Assert.Equal("Days: 58 Hours: 0", Text("Score"));
		// 1535 + 1 = 1536 = 64 × 24, the end of the game.
		GlobalVariables.score = 1535;
		Printed();
		Land();
		Assert.Null(Player);
		string[] printed = Printed();
		Assert.Contains("animation EndGameAnimationHolder EndGame", printed);
		Assert.Contains("particles Fireworks", printed);
		Assert.Contains("particles Fireworks2", printed);
		Host.Click("EndGameDays");
		Assert.Equal(0, PlayerPrefs.GetInt("MinjaIndex"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StandingTooLongWarnsThenDropsThePlatformAndTheCharacter()
	{
		Level();
		Land();
		Printed();
		// The warning sounds between 7.9 and 8.1 s after landing.
		Host.Wait(7.9f);
		Assert.DoesNotContain("sound LongStandingOnPlatform", Printed());
		Host.Wait(0.2f);
		Assert.Contains("sound LongStandingOnPlatform", Printed());
		// The platform falls between 13.9 and 14.1 s after landing, taking the character with it.
		Host.Wait(5.8f);
		Assert.DoesNotContain("animation Platform(Clone) PlatformFall", Printed());
		Host.Wait(0.2f);
		Assert.Contains("animation Platform(Clone) PlatformFall", Printed());
		Assert.True(GlobalVariables.dead);
	}

	[Fact]
	public void DeathShowsTheRunAndTheBestAndEveryThirdCrashAsksForAnAd()
	{
		Level();
		// Crash lands once before dying, so 48 becomes 49, which shows as Days: 2 Hours: 1 and is
		// saved as the high score.
		GlobalVariables.score = 48;
		Crash();
		string[] printed = Printed();
		Assert.Contains("animation GameOverPopupAnimationHolder GameOverPopup", printed);
		Assert.Contains("sound GameOverSound", printed);
		Assert.Equal("Days: 2 Hours: 1", Text("ScoreMenu"));
		Assert.Equal("Days: 2 Hours: 1", Text("HighscoreMenu"));
		Assert.Equal(49, PlayerPrefs.GetInt("HighScore"));
		Host.Click("RetryButton");
		// A one-hour run shows as the score but leaves the better high score alone.
		Crash();
		Assert.Equal("Days: 0 Hours: 1", Text("ScoreMenu"));
		Assert.Equal("Days: 2 Hours: 1", Text("HighscoreMenu"));
		Assert.Equal(49, PlayerPrefs.GetInt("HighScore"));
		// printed holds the first death's lines and Printed() holds everything since, so neither
		// of the first two deaths asked for an ad.
		Assert.DoesNotContain("android PorukaOdUnity ShowAd", printed.Concat(Printed()));
		Host.Click("RetryButton");
		Crash();
		Assert.Contains("android PorukaOdUnity ShowAd", Printed());
	}

	[Fact]
	public void PauseStopsTimeAndJumpsUntilContinue()
	{
		Level();
		// Set after the level opens; the pause screen shows it as 50 = 2 × 24 + 2.
		PlayerPrefs.SetInt("HighScore", 50);
		Host.Click("PauseButtonHolder");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Days: 2 Hours: 2", Text("PauseHighscoreText"));
		Assert.Contains("animation PauseMenuPopupAnimationHolder PauseGame", Printed());
		float x = Platforms[0].transform.position.x;
		// With timeScale at 0, a tap and a second of waiting move neither the character nor the
		// platform.
		Host.Tap();
		Host.Wait(1f);
		Assert.Equal(-7.19f, Player.transform.position.y);
		Assert.Equal(x, Platforms[0].transform.position.x);
		Host.Click("ContinueButton");
		Assert.Contains("animation PauseMenuPopupAnimationHolder UnpauseGame", Printed());
		Assert.Equal(1f, Time.timeScale);
		Land();
		// The paused tap left no jump behind: one landing gives one hour.
		Assert.Equal("Days: 0 Hours: 1", Text("Score"));
	}

	[Fact]
	public void HomeFromPauseResumesTimeAndOpensTheMenu()
	{
		Level();
		Land();
		Host.Click("PauseButtonHolder");
		Host.Click("HomeButtonPause");
		// Time must run again after leaving a paused level.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(GlobalVariables.gameStarted || GlobalVariables.gamePaused);
		Assert.Equal(0, GlobalVariables.score);
	}

	[Fact]
	public void GameOverButtonsRetryTheLevelOrGoHome()
	{
		Level();
		Crash();
		Host.Click("RetryButton");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(-7.19f, Player.transform.position.y);
		Assert.Equal("Days: 0 Hours: 0", Text("Score"));
		Land();
		Assert.Equal("Days: 0 Hours: 1", Text("Score"));
		Crash();
		Host.Click("HomeButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SideWallsPushTheCharacterBackTowardTheCentre()
	{
		Level();
		Land();
		float platform = Controls.activePlatform.transform.position.x;
		// The expected values treat deltaX as the character's x relative to its platform: this
		// puts it at world 5.6, and one frame later it must be 0.2 nearer the centre, at 5.4.
		Controls.deltaX = 5.6f - platform;
		Host.Wait(0.02f);
		Assert.Equal(5.4f - platform, Controls.deltaX, 4);
		// The platform's x is read again because the platform moved during the frame; on the left
		// the push is +0.2.
		Controls.deltaX = -5.6f - Controls.activePlatform.transform.position.x;
		float pushed = Controls.deltaX + 0.2f;
		Host.Wait(0.02f);
		Assert.Equal(pushed, Controls.deltaX, 4);
	}

	[Fact]
	public void HudSitsAtTheCornersOfTheView()
	{
		Menu();
		// The menu camera is 5 high and 0.5625 wide per unit of height, at (0, 0).
		Vector3 sound = GameObject.Find("SoundButton").transform.position;
		// The view is 10 high and 5.625 wide, so the sound button sits 37% of the width right of
		// the centre and 43% of the height above it.
		Assert.Equal(0.37f * 5.625f, sound.x, 3);
		Assert.Equal(0.43f * 10f, sound.y, 3);
		Host.Click("PlayButton");
		// Blank sprites are one unit square.
		Vector3 pause = GameObject.Find("PauseButtonHolder").transform.position;
		// The pause button sits 0.7 in from the top-right corner of the level view, whose corner
		// is 2.8125 by 5 from the centre.
		Assert.Equal(2.8125f - 0.7f, pause.x, 3);
		Assert.Equal(5f - 0.7f, pause.y, 3);
		Vector3 score = GameObject.Find("ScoreHolder").transform.position;
		// The score holder sits half a unit in from the left edge, on the top edge.
		Assert.Equal(-2.8125f + 0.5f, score.x, 3);
		Assert.Equal(5f, score.y, 3);
	}

	[Fact]
	public void TheGameStartsAnalytics()
	{
		// The base constructor's Host.Start already printed the start line, and this is the test's
		// first Printed call, so no action is needed.
		Assert.Contains("analytics start YOUR_UNITY_ANALYTICS_APP_ID", Printed());
	}
}
