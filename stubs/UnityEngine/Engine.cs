// A stand-in for the Unity engine, not Unity itself: scenes, the frame, messages, coroutines and an
// overlap-only physics step. Engine holds the few members that the host (the example) uses to
// register scenes, run frames and start again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame advances game time by exactly 0.02 times timeScale; Unity measures the real
		/// time between frames, so its deltaTime varies.
		/// </summary>
		public const float frameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> dying = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static int pendingLevel = -1;
		static readonly List<Action> builders = new List<Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		// Scenes are registered in build order; the builder makes the scene's objects.
		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		public static void Reset()
		{
			foreach(GameObject o in objects.ToList())
				Kill(o);
			dying.Clear();
			sceneNames.Clear();
			builders.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = -1;
			PlayerPrefs.values.Clear();
			Input.down.Clear();
			Time.timeScale = 1f;
			Time.now = Time.levelStart = 0;
		}

		public static void Load(int index)
		{
			pendingLevel = -1;
			foreach(GameObject o in objects.ToList())
				if(!o.transform.root.gameObject.kept)
					Kill(o);
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			Time.levelStart = Time.now;
			builders[index]();
			foreach(MonoBehaviour b in Behaviours())
				Wake(b);
			foreach(MonoBehaviour b in Behaviours())
				Send(b, "OnLevelWasLoaded", index);
			StartPending();
		}

		public static void Frame()
		{
			StartPending();
			if(Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run once per frame here, where Unity runs as
				// many fixed steps as fit the elapsed time, sometimes none.
				Broadcast("FixedUpdate");
				Physics();
			}
			StartPending();
			Broadcast("Update");
			foreach(Routine r in routines.ToList())
			{
				if(r.owner == null)
					routines.Remove(r);
				else if(Time.now >= r.resumeAt - 1e-6)
					Step(r);
			}
			Broadcast("LateUpdate");
			Time.now += frameTime * Time.timeScale;
			foreach(GameObject o in dying.ToList())
				Kill(o);
			dying.Clear();
			Input.down.Clear();
			if(pendingLevel >= 0)
				Load(pendingLevel);
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(o => o.live);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().ToList();
		}

		static void Kill(GameObject o)
		{
			o.gone = true;
			objects.Remove(o);
			foreach(Transform child in o.transform.children)
				Kill(child.gameObject);
		}

		static void Wake(MonoBehaviour b)
		{
			if(b.awoken)
				return;
			b.awoken = true;
			Send(b, "Awake");
		}

		static void StartPending()
		{
			List<MonoBehaviour> pending;
			while((pending = Behaviours().Where(b => !b.started && b.enabled).ToList()).Count > 0)
			{
				foreach(MonoBehaviour b in pending)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		// Disabled behaviours get no updates.
		static void Broadcast(string method)
		{
			foreach(MonoBehaviour b in Behaviours())
				if(b.enabled && b.gameObject.live)
					Send(b, method);
		}

		// Calls the method of that name, private ones too, with the argument if it takes one. A
		// method that throws is reported and the frame goes on.
		internal static void Send(MonoBehaviour target, string name, object argument = null)
		{
			Tuple<Type, string> key = Tuple.Create(target.GetType(), name);
			MethodInfo method;
			if(!methods.TryGetValue(key, out method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null)
				return;
			object result = Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }));
			IEnumerator steps = result as IEnumerator;
			if(steps != null)
			{
				Routine routine = new Routine { owner = target, steps = steps };
				routines.Add(routine);
				Step(routine);
			}
		}

		static object Guard(Func<object> call)
		{
			try
			{
				return call();
			}
			catch(Exception e)
			{
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine("exception " + cause.GetType().Name + ": " + cause.Message);
				return null;
			}
		}

		static void Step(Routine routine)
		{
			if(!(bool)(Guard(() => routine.steps.MoveNext()) ?? false))
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, copies);
			// A field that refers into the copied hierarchy points at the copy.
			foreach(MonoBehaviour b in copies.Values.OfType<MonoBehaviour>())
			{
				for(Type type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(b) as Object;
						Object inner;
						if((object)value != null && copies.TryGetValue(value, out inner))
							field.SetValue(b, inner);
					}
				}
			}
			copy.name = source.name + "(Clone)";
			// The copy is always made active; Unity's copy keeps the original's active state, so
			// an inactive original like the scene's prefabs would give an inactive copy there.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(MonoBehaviour b in copies.Values.OfType<MonoBehaviour>().ToList())
				if(b.gameObject.live)
					Wake(b);
			return copies[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach(Component c in source.components.Skip(1))
			{
				Component component = c.Copy();
				component.gameObject = copy;
				copy.components.Add(component);
				copies[c] = component;
			}
			foreach(Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform, copies);
			return copy;
		}

		// Overlaps only: a pair with a trigger reports the step it starts to overlap, two solid
		// colliders report every step. Nothing is moved.
		static void Physics()
		{
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			List<Action> messages = new List<Action>();
			for(int i = 0; i < colliders.Length; i++)
			{
				for(int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Any two colliders under different roots are tested here; Unity reports
					// contacts only where at least one of the pair has a Rigidbody2D.
					if(a.transform.root == b.transform.root || !a.bounds.Intersects(b.bounds))
						continue;
					if(a.isTrigger || b.isTrigger)
					{
						Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
						now.Add(pair);
						if(touching.Contains(pair))
							continue;
						messages.Add(() => a.gameObject.SendMessage("OnTriggerEnter2D", b));
						messages.Add(() => b.gameObject.SendMessage("OnTriggerEnter2D", a));
					}
					else
					{
						// Solid pairs get only OnCollisionStay2D and trigger pairs only
						// OnTriggerEnter2D; Unity also sends the matching Enter, Stay and Exit
						// messages left out here.
						messages.Add(() => a.gameObject.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = b.gameObject }));
						messages.Add(() => b.gameObject.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = a.gameObject }));
					}
				}
			}
			touching = now;
			foreach(Action message in messages)
				message();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = Engine.sceneNames.IndexOf(name);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		internal static double now, levelStart;

		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape, Mouse0 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		// For the host: the key or button is down during the next frame only.
		public static void Press(KeyCode key)
		{
			down.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down.Contains(KeyCode.Mouse0);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		static int current;

		public static int seed
		{
			get { return current; }
			set { generator = new System.Random(current = value); }
		}

		// Never returns max.
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// Never returns max, where Unity's float Range can return max itself.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
