// A plain stand-in for the engine's components: they hold the state that the scripts set and
// read, and nothing is drawn, played or simulated beyond that.
using System.Collections.Generic;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>The one rotation behind eulerAngles and localRotation.</summary>
		internal Numerics.Quaternion Rotation = Numerics.Quaternion.Identity;

		public Quaternion localRotation
		{
			get { return new Quaternion(Rotation); }
			set { Rotation = value.ToNumerics(); }
		}

		public Vector3 eulerAngles
		{
			get { return Quaternion.ToEuler(Rotation); }
			set { Rotation = Quaternion.Euler(value.x, value.y, value.z).ToNumerics(); }
		}

		/// <summary>No object has a parent here, so the local angles are the scene's.</summary>
		public Vector3 localEulerAngles { get { return eulerAngles; } }

		/// <summary>A direction along the transform's own axes, turned into the scene's.</summary>
		internal Vector3 TransformDirection(Vector3 direction)
		{
			return new Vector3(Numerics.Vector3.Transform(direction.ToNumerics(), Rotation));
		}

		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		/// <summary>Turns about the transform's own axes, by degrees.</summary>
		public void Rotate(Vector3 eulers)
		{
			Rotation = Numerics.Quaternion.Normalize(Rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z).ToNumerics());
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>Each camera looks through the centre of its own half of the screen, so every point gives its forward ray.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.TransformDirection(Vector3.forward));
		}
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>Adds a force along the body's own axes to the velocity it keeps (a mass of 1, one step).</summary>
		public void AddRelativeForce(Vector3 force)
		{
			velocity = velocity + transform.TransformDirection(force);
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length = 1f;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				if(!_states.ContainsKey(clip))
					_states[clip] = new AnimationState();
				return _states[clip];
			}
		}

		public void Play(string clip) { this[clip].playing = true; }

		public bool IsPlaying(string clip) { return this[clip].playing; }

		/// <summary>The engine's step: a clip that runs past its end, or past its start backward, stops and rewinds.</summary>
		void Update()
		{
			foreach(AnimationState state in _states.Values)
			{
				if(!state.playing)
					continue;
				state.time += state.speed * Time.deltaTime;
				if(state.time > state.length || state.time < 0)
				{
					state.playing = false;
					state.time = 0;
				}
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { _parameters[name] = value; }
		public void SetFloat(string name, float value) { _parameters[name] = value; }
		public bool GetBool(string name) { return _parameters.TryGetValue(name, out object v) && (bool)v; }
		public float GetFloat(string name) { return _parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
	}

	public class Light : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = clip != null; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object { }
}
