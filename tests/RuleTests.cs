/*
 * Checks the numbers behind the jobs by setting Random seeds and the score directly. Type reads a
 * platform's type from its sprite name and asserts its collider size and centre along the way.
 * Spawn stands in for a landing by sending OnTriggerEnter2D straight to a platform, so a loop can
 * spawn many platforms without jumping. The theories cover the score bands, the speed nudge away
 * from the last speed, the starting pair, each character's hours and the wall positions for two
 * aspects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: platform types, speeds, hours and walls.
public class RuleTests : Game
{
	static readonly string[] types = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve" };
	/// <summary>
	/// Indexed like types: type Seven is index 6 and 3.84 wide.
	/// </summary>
	static readonly float[] widths = { 2.3f, 2.56f, 2.81f, 3.07f, 3.22f, 3.58f, 3.84f, 4.1f, 4.35f, 4.61f, 4.86f, 5.12f };

	// The platform's type, after checking that its collider fits its sprite.
	static int Type(MovingPlatform platform)
	{
		int type = Array.IndexOf(types, platform.GetComponent<SpriteRenderer>().sprite.name.Substring("platformType".Length));
		BoxCollider2D box = platform.GetComponent<BoxCollider2D>();
		Assert.Equal(new Vector2(widths[type], 0.55f), box.size);
		// Only types Five and Twelve (−0.02) and Six (−0.03) shift the collider down.
		Assert.Equal(type == 4 || type == 11 ? -0.02f : type == 5 ? -0.03f : 0f, box.center.y);
		return type;
	}

	// The character's GroundCheck entering the first platform spawns one more, at the top.
	static MovingPlatform Spawn()
	{
		Platforms[0].gameObject.SendMessage("OnTriggerEnter2D", Controls.groundCheck.GetComponent<Collider2D>());
		return Platforms.OrderBy(p => p.transform.position.y).Last();
	}

	[Theory]
	[InlineData(0, 6, 11, 3f, 5f)]
	[InlineData(192, 4, 11, 3f, 5.6f)]
	[InlineData(384, 4, 9, 3.4f, 6f)]
	[InlineData(576, 2, 9, 3.4f, 6.6f)]
	[InlineData(768, 2, 7, 3.8f, 7.2f)]
	[InlineData(960, 1, 7, 3.8f, 7.8f)]
	[InlineData(1152, 1, 5, 4.2f, 8.6f)]
	[InlineData(1344, 0, 3, 4.6f, 9.2f)]
	public void EachScoreBandPicksItsPlatformTypesAndSpeeds(int score, int firstType, int lastType, float slowest, float fastest)
	{
		Level();
		HashSet<int> seen = new HashSet<int>();
		for(int i = 0; i < 60; i++)
		{
			// Both ends of the band; a last speed far off keeps the drawn speed.
			GlobalVariables.score = score + i % 2 * 191;
			GlobalVariables.lastPlatformSpeed = 100f;
			MovingPlatform platform = Spawn();
			seen.Add(Type(platform));
			Assert.InRange(platform.speed, slowest, fastest);
		}
		// With the base class seeding Random to 1, the 60 spawns must show every type in the band
		// and no other.
		Assert.Equal(Enumerable.Range(firstType, lastType - firstType + 1), seen.OrderBy(t => t));
	}

	[Theory]
	[InlineData(0, 5f, 0.5f, 1f)]
	[InlineData(0, 5f, -0.5f, -1f)]
	[InlineData(0, 5f, 1.6f, 0f)]
	[InlineData(200, 5.6f, 0.5f, 0.6f)]
	public void TheNextSpeedKeepsAwayFromTheLastOne(int score, float fastest, float aboveLast, float nudge)
	{
		Level();
		GlobalVariables.score = score;
		// The spawn draws its type, its x, then its speed.
		UnityEngine.Random.seed = 7;
		UnityEngine.Random.Range(0, 12);
		UnityEngine.Random.Range(-4f, 4f);
		// Replays the spawn's draws to learn which speed it will draw, then reseeds so that Spawn
		// draws the same values.
		float drawn = UnityEngine.Random.Range(3f, fastest);
		UnityEngine.Random.seed = 7;
		GlobalVariables.lastPlatformSpeed = drawn - aboveLast;
		MovingPlatform platform = Spawn();
		// For example, with a drawn speed of 4: a last speed of 3.5 gives 5, 4.5 gives 3, and 2.4
		// leaves 4; at score 200, a last speed of 3.5 gives 4.6.
		Assert.Equal(drawn + nudge, platform.speed, 4);
		// The chosen speed becomes the last speed for the next spawn.
		Assert.Equal(platform.speed, GlobalVariables.lastPlatformSpeed);
	}

	[Fact]
	public void TheTwoStartingPlatformsDifferAndFitTheirColliders()
	{
		Level();
		GameObject levelManager = GameObject.Find("LevelManager");
		HashSet<int> seen = new HashSet<int>();
		for(int seed = 0; seed < 2000 && seen.Count < 11; seed++)
		{
			UnityEngine.Random.seed = seed;
			// Rerunning Start for each seed builds a fresh pair, and the last two platforms found
			// are taken as that pair.
			levelManager.SendMessage("Start");
			MovingPlatform[] platforms = Platforms;
			int first = Type(platforms[platforms.Length - 2]), second = Type(platforms[platforms.Length - 1]);
			Assert.InRange(first, 6, 7);
			Assert.InRange(second, 0, 10);
			Assert.NotEqual(first, second);
			seen.Add(first);
			seen.Add(second);
		}
		// The first platform is only 6 or 7, so 11 distinct values means every type from 0 to 10
		// appeared within 2000 seeds.
		Assert.Equal(11, seen.Count);
	}

	[Theory]
	[InlineData(0, 0, 24)]
	[InlineData(1, 24, 72)]
	[InlineData(2, 72, 168)]
	[InlineData(3, 168, 288)]
	[InlineData(4, 288, 432)]
	[InlineData(5, 432, 600)]
	[InlineData(6, 600, 768)]
	[InlineData(7, 768, 960)]
	[InlineData(8, 960, 1152)]
	[InlineData(9, 1152, 1392)]
	public void EachCharacterStartsAtItsHourAndGivesWayAtItsCheckpoint(int index, int startHour, int checkpoint)
	{
		Level(index);
		// Each character starts at the previous one's checkpoint; for example, index 2 starts at
		// 72 and gives way at 168.
		Assert.Equal(startHour, GlobalVariables.score);
		Assert.Equal("Character" + (index + 1) + "(Clone)", Player.name);
		Assert.Equal("Next checkpoint on day " + (index + 1), Text("NextCheckpoint"));
		GlobalVariables.score = checkpoint - 2;
		// One landing after checkpoint − 2 leaves the score one short, so the index holds; the
		// second landing reaches the checkpoint.
		Land();
		Assert.Equal(index, PlayerPrefs.GetInt("MinjaIndex"));
		Land();
		Assert.Equal(index + 1, PlayerPrefs.GetInt("MinjaIndex"));
		Assert.Equal("Character" + (index + 2) + "(Clone)", Player.name);
	}

	[Theory]
	[InlineData(0.6f, 6.7f)]
	[InlineData(0.71f, 8f)]
	public void SideWallsSitWhereTheAspectPicks(float aspect, float x)
	{
		Level();
		Camera.main.aspect = aspect;
		// Awake is rerun after the aspect changes so that the walls are placed again; at the
		// default aspect they sit at 6.2.
		GameObject.Find("LevelManager").SendMessage("Awake");
		Assert.Equal(-x, GameObject.Find("LeftCollider").transform.localPosition.x);
		Assert.Equal(x, GameObject.Find("RightCollider").transform.localPosition.x);
	}
}
