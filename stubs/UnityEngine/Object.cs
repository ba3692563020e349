// A plain stand-in for the engine's object model, not the engine itself: a scene is a list of
// game objects, and messages are delivered by reflection. Members named Host... are the host's
// side: Host/ drives the frames through them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver }

	public class Object
	{
		public string name;

		/// <summary>Objects and components to remove, with the time they are due; the first call counts.</summary>
		static readonly Dictionary<Object, float> _destroys = new Dictionary<Object, float>();

		public static void Destroy(Object obj, float t)
		{
			if(!_destroys.ContainsKey(obj))
				_destroys[obj] = Time.time + t;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach(Component c in source.HostComponents.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.HostComponents.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		/// <summary>Removes what is due by now.</summary>
		public static void HostDestroyDue()
		{
			foreach(KeyValuePair<Object, float> due in _destroys.Where(d => d.Value <= Time.time).ToList())
			{
				_destroys.Remove(due.Key);
				if(due.Key is GameObject go)
					GameObject.HostScene.Remove(go);
				else if(due.Key is Component c)
					c.gameObject.HostComponents.Remove(c);
			}
		}

		/// <summary>Forgets the removals and Invoke calls of the level that ends.</summary>
		public static void HostClearPending()
		{
			_destroys.Clear();
			MonoBehaviour.HostInvokes.Clear();
		}
	}

	public class GameObject : Object
	{
		/// <summary>The objects of the level that is loaded, in the order they were made.</summary>
		public static readonly List<GameObject> HostScene = new List<GameObject>();

		public readonly List<Component> HostComponents = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool _active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			HostScene.Add(this);
		}

		public bool activeSelf { get { return _active; } }

		public void SetActive(bool value) { _active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			HostComponents.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return HostComponents.OfType<T>().FirstOrDefault();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>Calls the method of that name, public or not, on each component that has one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
		{
			foreach(Component c in HostComponents.ToList())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null)
					method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return HostScene.FirstOrDefault(go => go.activeSelf && go.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls asked for with Invoke: the behaviour, the method and the time it is due.</summary>
		public static readonly List<(MonoBehaviour target, string method, float due)> HostInvokes = new List<(MonoBehaviour, string, float)>();

		public void Invoke(string methodName, float time)
		{
			HostInvokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>Makes the calls that are due by now.</summary>
		public static void HostInvokeDue()
		{
			foreach(var call in HostInvokes.Where(i => i.due <= Time.time).ToList())
			{
				HostInvokes.Remove(call);
				call.target.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(call.target, null);
			}
		}
	}
}
