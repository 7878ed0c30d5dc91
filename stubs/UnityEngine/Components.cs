// A stand-in for the Unity engine, not Unity itself: the components the game uses. There is no
// renderer and no audio: what a player would see or hear is printed, one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 1f;

		// The camera on the live object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		// Orthographic: the viewport's 0..1 spans the view around the camera's position.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - 0.5f) * 2f * orthographicSize * aspect, at.y + (position.y - 0.5f) * 2f * orthographicSize, position.z);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;

		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	// Holds velocity only: nothing moves by itself.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Renderer : Component
	{
		// A blank sprite is one unit square, scaled with its object.
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// A blank placeholder with a name.
	public class Sprite : Object
	{
	}

	public class AnimationEvent
	{
		public string functionName;
	}

	// With no renderer a clip plays out at once: its events call their functions right away.
	public class AnimationClip : Object
	{
		readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}

		internal void Play(GameObject target)
		{
			Console.WriteLine("animation " + target.name + " " + name);
			foreach(AnimationEvent evt in events)
				target.SendMessage(evt.functionName);
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float normalizedTime;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				states.TryGetValue(name, out state);
				return state;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState();
		}

		// Plays the default clip.
		public bool Play()
		{
			if((object)clip == null)
				return false;
			clip.Play(gameObject);
			return true;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();

		// For the host: the clip that a state plays.
		public void AddState(string state, AnimationClip clip)
		{
			states[state] = clip;
		}

		public void Play(string stateName)
		{
			AnimationClip clip;
			if(states.TryGetValue(stateName, out clip))
				clip.Play(gameObject);
		}

		public void SetFloat(string name, float value)
		{
		}

		public void SetBool(string name, bool value)
		{
		}

		public void SetTrigger(string name)
		{
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("particles " + gameObject.name);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound " + gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
