// Stand-in for the Unity 4 engine (UnityEngine): only the members that the game's scripts call, with real
// arithmetic, and the engine's part of running them: messages, frames, coroutines and level loads.
// No physics runs: the host reports positions and collisions. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360, s = Math.Sin (half) / Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			return new Quaternion { x = (float)(axis.x * s), y = (float)(axis.y * s), z = (float)(axis.z * s), w = (float)Math.Cos (half) };
		}
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int seed { set { random = new System.Random (value); } }
		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		public static float RandomRange (float min, float max) { return Range (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Input
	{
		internal static bool tapped;
		/// <summary>
		/// Only button 0 can read as pressed here, and only in a frame the host runs with a tap;
		/// Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && tapped; }
	}

	public static class Application
	{
		public static void LoadLevel (string name) { Engine.level = name; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		/// <summary>
		/// Values live only in this dictionary while the process runs, whereas Unity's PlayerPrefs
		/// also keeps them on disk between runs.
		/// </summary>
		public static int GetInt (string key) { int value; return ints.TryGetValue (key, out value) ? value : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public class Object
	{
		public string name;
		public static void Destroy (Object obj)
		{
			// Only a component is removed here, and at once; Unity can also destroy a whole
			// GameObject, and it removes objects after the current Update loop.
			var component = obj as Component;
			if (component != null)
				component.gameObject.components.Remove (component);
		}
		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.objects.Where (o => o.activeSelf).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; }
		public string tag;
		public Transform transform = new Transform ();
		public GameObject gameObject { get { return this; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName, object value = null)
		{
			// A message that no component answers does nothing here, whereas Unity's SendMessage
			// by default logs an error when there is no receiver.
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				if (behaviour.awake)
					behaviour.Call (value ? "OnEnable" : "OnDisable");
				else if (value)
					Engine.Awaken (behaviour);
			}
			if (!value)
				Engine.routines.ForEach (r => r.stopped |= r.owner.gameObject == this);
		}
	}

	public class Transform
	{
		Vector3 worldPosition;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.AngleAxis (0, Vector3.forward);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 move = value - worldPosition;
				worldPosition = value;
				foreach (var child in children)
					child.position += move;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool fixedAngle, isKinematic;
	}

	public class PhysicsMaterial2D : Object
	{
		public PhysicsMaterial2D (string name) { this.name = name; }
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public PhysicsMaterial2D sharedMaterial;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collision2D (GameObject other) { gameObject = other; }
	}

	public class DistanceJoint2D : Component
	{
		public Rigidbody2D connectedBody;
		public float distance;
	}

	public class LineRenderer : Component
	{
		Vector3[] positions = new Vector3[0];
		/// <summary>
		/// The width is ignored in this stub, unlike Unity, which sets the line's start and end
		/// width.
		/// </summary>
		public void SetWidth (float start, float end) { }
		public void SetVertexCount (int count) { Array.Resize (ref positions, count); }
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
		public Vector3 GetPosition (int index) { return positions [index]; }
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
			if (AudioListener.volume > 0)
				Console.WriteLine (name + " plays " + clip.name);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		internal object Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			object[] args = method.GetParameters ().Length == 0 ? null : new[] { value };
			return method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public void StartCoroutine (string methodName, object value = null)
		{
			var routine = new Engine.Routine { owner = this, name = methodName, steps = (IEnumerator)Call (methodName, value) };
			Engine.routines.Add (routine);
			Engine.Step (routine);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.routines.ForEach (r => r.stopped |= r.owner == this && r.name == methodName);
		}
	}

	// The host's side of the engine: the scene's objects, game time, and one frame at a time.
	public static class Engine
	{
		public const float FrameTime = 1f / 30;
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public double wake;
			public bool stopped;
		}
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static string level;
		static double time;
		// Builds the scene that Application.LoadLevel names.
		public static Action<string> Loader;

		internal static void Awaken (MonoBehaviour behaviour)
		{
			behaviour.awake = true;
			behaviour.Call ("Awake");
			behaviour.Call ("OnEnable");
		}

		internal static void Step (Routine routine)
		{
			if (!routine.steps.MoveNext ())
				routine.stopped = true;
			var wait = routine.steps.Current as WaitForSeconds;
			routine.wake = time + (wait == null ? FrameTime : wait.seconds);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// Drops every object and coroutine, then calls the Loader for that level.
		public static void Load (string levelName)
		{
			objects.Clear ();
			routines.Clear ();
			level = null;
			Loader (levelName);
		}

		public static void Frame (bool tap = false)
		{
			time += FrameTime;
			Input.tapped = tap;
			foreach (var behaviour in Behaviours ().Where (b => !b.awake))
				Awaken (behaviour);
			foreach (var behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			foreach (var behaviour in Behaviours ().Where (b => b.started))
				if (behaviour.gameObject.activeSelf)
					behaviour.Call ("Update");
			foreach (var routine in routines.Where (r => r.wake <= time + 1e-4).ToList ())
				if (!routine.stopped)
					Step (routine);
			routines.RemoveAll (r => r.stopped);
			Input.tapped = false;
			if (level != null)
				Load (level);
		}
	}
}
