using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example, as a user does, and keeps what it printed.
public abstract class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Console.SetOut(output);
		UnityEngine.Random.seed = 1;
		Host.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// The lines printed since the last call.
	protected string[] Printed()
	{
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	protected static void Menu()
	{
		Host.Wait(3.1f);
	}

	protected static void Level(int minjaIndex = 0)
	{
		Menu();
		PlayerPrefs.SetInt("MinjaIndex", minjaIndex);
		Host.Click("PlayButton");
	}

	protected static GameObject Player
	{
		get { return GameObject.FindGameObjectWithTag("Player"); }
	}

	protected static PlayerControlls Controls
	{
		get { return Player.GetComponent<PlayerControlls>(); }
	}

	protected static MovingPlatform[] Platforms
	{
		get { return UnityEngine.Object.FindObjectsOfType<MovingPlatform>(); }
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	// Taps once the lowest platform above is under the character, and lets the landing register.
	protected static void Land()
	{
		TapWhen(above => Inside(above[0]) > 0.2f);
		Host.Wait(0.02f);
	}

	// Lands, then taps when the next platform up is not under the character but the one above it
	// is: a jump reaches the next platform and no higher, so it falls to its death.
	protected static void Crash()
	{
		Land();
		TapWhen(above => Inside(above[0]) < -0.2f && Inside(above[1]) > 0.2f);
		Host.Wait(0.02f);
	}

	static void TapWhen(Func<MovingPlatform[], bool> ready)
	{
		for(int frame = 0; frame < 1000; frame++)
		{
			float y = Player.transform.position.y;
			if(ready(Platforms.Where(p => p.transform.position.y > y).OrderBy(p => p.transform.position.y).ToArray()))
				break;
			Host.Wait(0.02f);
		}
		Host.Tap();
	}

	// How far the character's x is inside the platform's span (negative: outside). A platform
	// moves at most 0.2 in the frame of the tap.
	static float Inside(MovingPlatform platform)
	{
		Bounds box = platform.GetComponent<BoxCollider2D>().bounds;
		float x = Player.transform.position.x;
		return x - box.min.x < box.max.x - x ? x - box.min.x : box.max.x - x;
	}
}
