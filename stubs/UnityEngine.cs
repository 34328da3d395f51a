// Stand-in for the Unity engine: only the members that src/ calls, plus the frame loop (Engine) that a
// host drives. There is no renderer, no sound and no collision detection: the screen and the speaker
// are console lines, and contacts are delivered by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right => new Vector2 (1, 0);
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator * (Vector2 v, float f) => new Vector2 (v.x * f, v.y * f);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public enum KeyCode { Space }

	public enum TextAnchor { UpperCenter }

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Calls the method of that name on every behaviour of this object, as the engine sends its messages.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Receive (methodName, value);
		}

		// Lookups see only active objects.
		public static GameObject Find (string name) => Engine.Active ().FirstOrDefault (o => o.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Active ().Where (o => o.tag == tag).ToArray ();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public string name => gameObject.name;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		// No hierarchy: the object itself stands for its children.
		public T GetComponentInChildren<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal void Receive (string message, object value = null)
		{
			var method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public Vector3 up => Rotate (Vector3.up);

		// Moves in local space.
		public void Translate (Vector3 translation) { position = position + Rotate (translation); }

		Vector3 Rotate (Vector3 v)
		{
			const float toRadians = MathF.PI / 180;
			var rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll (eulerAngles.y * toRadians, eulerAngles.x * toRadians, eulerAngles.z * toRadians);
			var r = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), rotation);
			return new Vector3 (r.X, r.Y, r.Z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;

		// Mass 1: the velocity grows by force x the physics step.
		public void AddForce (Vector2 force) { velocity = velocity + force * Engine.fixedStep; }
	}

	public class Renderer : Component
	{
		public Bounds bounds;
		public bool enabled = true;
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Collision2D (GameObject other) { gameObject = other; }
	}

	public class AudioClip
	{
		public string name;

		public AudioClip (string name) { this.name = name; }
	}

	// The speaker: keeps what it played and says so.
	public class AudioSource : Component
	{
		public List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
			Debug.Log (name + " plays " + clip?.name);
		}
	}

	// The screen's animation: keeps the triggers it was given and says so.
	public class Animator : Component
	{
		public List<string> triggers = new List<string> ();

		public void SetTrigger (string trigger)
		{
			triggers.Add (trigger);
			Debug.Log (name + " animates " + trigger);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Engine.fixedStep * timeScale;
	}

	// What the device reports for the coming frame: set by the host, cleared after the frame.
	public static class Input
	{
		public static bool tap, tapOnUI, space;
		public static float horizontal;

		public static bool GetMouseButtonDown (int button) => button == 0 && tap;
		public static float GetAxisRaw (string axis) => axis == "Horizontal" ? horizontal : 0;
		public static bool GetKeyDown (KeyCode key) => key == KeyCode.Space && space;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) => ints.TryGetValue (key, out var value) ? value : defaultValue;
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quit;

		public static void Quit ()
		{
			quit = true;
			Debug.Log ("Application quits");
		}

		// As in the engine, the level is loaded at the end of the frame.
		public static void LoadLevel (int level) { Engine.levelToLoad = level; }
	}

	// The engine's part that a host drives: the level loader, the frames and the contacts.
	public static class Engine
	{
		public const float fixedStep = 0.02f;
		public static Action levelLoader;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static int? levelToLoad;

		internal static IEnumerable<GameObject> Active () => scene.ToList ().Where (o => o.activeSelf);

		static void Send (string message)
		{
			foreach (var o in Active ())
				o.SendMessage (message);
		}

		// Tears the level down (every behaviour gets OnDestroy) and lays it out again; statics stay.
		public static void Load ()
		{
			foreach (var o in scene.ToList ())
				o.SendMessage ("OnDestroy");
			scene.Clear ();
			levelLoader ();
		}

		// One frame of one physics step: Start for new behaviours, FixedUpdate and physics unless
		// time is frozen, then Update. A level asked for is loaded at the end of the frame.
		public static void Frame ()
		{
			foreach (var o in Active ())
				foreach (var behaviour in o.components.OfType<MonoBehaviour> ().Where (b => !b.started).ToList ()) {
					behaviour.started = true;
					behaviour.Receive ("Start");
				}
			if (Time.timeScale != 0) {
				Send ("FixedUpdate");
				foreach (var body in Active ().Select (o => o.GetComponent<Rigidbody2D> ()).Where (b => b != null && !b.isKinematic)) {
					body.velocity = body.velocity + new Vector2 (0, -9.81f) * fixedStep;
					body.transform.position = body.transform.position + (Vector3)(body.velocity * fixedStep);
				}
			}
			Send ("Update");
			Input.tap = Input.tapOnUI = Input.space = false;
			Input.horizontal = 0;
			if (levelToLoad != null) {
				Application.loadedLevel = levelToLoad.Value;
				levelToLoad = null;
				Load ();
				Frame (); // the new level's first frame
			}
		}

		// The colliders of a and b meet: each gets OnTriggerEnter2D with the other's collider.
		public static void Touch (GameObject a, GameObject b)
		{
			a.SendMessage ("OnTriggerEnter2D", b.GetComponent<Collider2D> ());
			b.SendMessage ("OnTriggerEnter2D", a.GetComponent<Collider2D> ());
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;

		public EventSystem () { current = this; }

		// True when this frame's tap lands on a UI button.
		public bool IsPointerOverGameObject (int pointerId) => Input.tapOnUI;
	}
}

namespace UnityEngine.SceneManagement
{
	// src/ names this namespace but calls nothing in it; a namespace needs a type to exist.
	public static class SceneManager
	{
	}
}
