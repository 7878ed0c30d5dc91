using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part, which Unity would play: it loads the scenes, feeds the game touches, and moves
// the character as Unity's physics would. Each command a user types has a method here.
public static class Host
{
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load(0);
	}

	public static void Run(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		switch(words.Length > 0 ? words[0] : "")
		{
		case "wait":
			if(float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Wait(seconds);
			else
				Console.WriteLine("wait needs a number of seconds");
			break;
		case "tap":
			Tap();
			break;
		case "click":
			Click(argument);
			break;
		case "slide":
			Slide(argument);
			break;
		case "back":
			Back();
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	public static void Wait(float seconds)
	{
		for(int frames = (int)Math.Round(seconds / Engine.frameTime); frames > 0; frames--)
			Frame();
	}

	// A touch on the screen; a character that the game made jump flies straight up.
	public static void Tap()
	{
		Input.Press(KeyCode.Mouse0);
		Engine.Frame();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player != null && player.rigidbody2D.velocity.y > 0)
			Fly(player);
		Fall();
	}

	public static void Click(string name)
	{
		Press(name, "OnMouseDown", "OnMouseUp");
	}

	// Pressed, slid off and released: the mistake the buttons check for.
	public static void Slide(string name)
	{
		Press(name, "OnMouseDown", "OnMouseExit", "OnMouseUp");
	}

	public static void Back()
	{
		Input.Press(KeyCode.Escape);
		Frame();
	}

	public static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + " time " + Number(Time.time) + " timeScale " + Number(Time.timeScale));
		foreach(TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
			Console.WriteLine("text " + text.gameObject.name + " colour (" + Number(text.color.r) + ", " + Number(text.color.g) + ", " + Number(text.color.b) + "): " + text.text);
		foreach(SpriteRenderer sprite in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
			if(sprite.GetComponent<MovingPlatform>() == null)
				Console.WriteLine("sprite " + sprite.gameObject.name + ": " + SpriteName(sprite) + " at " + Position(sprite.transform));
		foreach(MovingPlatform platform in UnityEngine.Object.FindObjectsOfType<MovingPlatform>())
			Console.WriteLine("platform at " + Position(platform.transform) + " width " + Number(platform.GetComponent<BoxCollider2D>().size.x) + " speed " + Number(platform.speed) + " sprite " + SpriteName(platform.GetComponent<SpriteRenderer>()));
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player != null)
			Console.WriteLine("player " + player.name + " at " + Position(player.transform) + " grounded " + player.GetComponent<PlayerControlls>().grounded);
		if(Camera.main != null)
			Console.WriteLine("camera y " + Number(Camera.main.transform.position.y));
		Console.WriteLine("prefs Sound=" + PlayerPrefs.GetInt("Sound") + " HighScore=" + PlayerPrefs.GetInt("HighScore") + " MinjaIndex=" + PlayerPrefs.GetInt("MinjaIndex"));
	}

	static void Frame()
	{
		Engine.Frame();
		Fall();
	}

	static void Press(string name, params string[] messages)
	{
		GameObject target = GameObject.Find(name);
		if(target == null)
		{
			Console.WriteLine("no object named " + name);
			return;
		}
		foreach(string message in messages)
			target.SendMessage(message);
		Frame();
	}

	// Up to the lowest platform above, and no higher: where it spans the character's x, onto it,
	// its GroundCheck on the platform's top; else up out of contact for one frame and back down
	// where it started.
	static void Fly(GameObject player)
	{
		player.rigidbody2D.velocity = new Vector2(0f, 0f);
		Vector3 start = player.transform.position;
		BoxCollider2D landing = UnityEngine.Object.FindObjectsOfType<MovingPlatform>()
			.Select(p => p.GetComponent<BoxCollider2D>())
			.Where(c => c.bounds.center.y > start.y)
			.OrderBy(c => c.bounds.center.y)
			.FirstOrDefault();
		if(landing != null && landing.bounds.min.x <= start.x && start.x <= landing.bounds.max.x)
		{
			player.transform.position = new Vector3(start.x, landing.bounds.max.y + start.y - Feet(player).center.y, start.z);
			return;
		}
		player.transform.position = start + new Vector3(0f, 3f, 0f);
		Engine.Frame();
		player.transform.position = start;
	}

	// While time runs, a character whose GroundCheck touches nothing solid falls into the
	// DeathCollider.
	static void Fall()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player == null || Time.timeScale <= 0)
			return;
		Bounds feet = Feet(player);
		if(UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Any(c => !c.isTrigger && c.transform.root != player.transform && c.bounds.Intersects(feet)))
			return;
		player.transform.position = GameObject.Find("DeathCollider").transform.position;
	}

	static Bounds Feet(GameObject player)
	{
		return player.GetComponent<PlayerControlls>().groundCheck.GetComponent<BoxCollider2D>().bounds;
	}

	static string SpriteName(SpriteRenderer renderer)
	{
		return renderer.sprite == null ? "none" : renderer.sprite.name;
	}

	static string Position(Transform transform)
	{
		return "(" + Number(transform.position.x) + ", " + Number(transform.position.y) + ")";
	}

	static string Number(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
