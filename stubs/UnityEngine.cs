// A plain stand-in for the Unity engine: what src/ calls, the scene, the frame loop, plain physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object { }

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal Component Clone () { return (Component) MemberwiseClone (); }
	}

	public class Transform : Component { public Vector3 position; public Quaternion rotation; }
	// a sphere; every collider acts as a trigger
	public class Collider : Component { public float radius = 0.5f; }

	public class Rigidbody : Component {
		public Vector3 velocity;
		// mass 1: the force acts for this step
		public void AddForce (Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class Material { public Color color; }
	public class Renderer : Component { public Material material = new Material (); }

	public class Animator : Component {
		public string trigger;
		public void SetTrigger (string name) { trigger = name; }
	}

	public class MonoBehaviour : Component {
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody> (); } }

		// the clone has the tag and components, fields as they are
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject) original, copy = new GameObject (from.tag);
			foreach (Component c in from.components.Skip (1))	// all but the Transform
				copy.Add (c.Clone ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// leaves the scene at the end of the step
		public static void Destroy (Object obj) { Engine.destroyed.Add ((GameObject) obj); }
	}

	public class GameObject : Object {
		public string tag;
		public readonly Transform transform;
		public List<Component> components = new List<Component> ();
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		// a new object joins the scene
		public GameObject (string tag = "Untagged") {
			this.tag = tag;
			transform = (Transform) Add (new Transform ());
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () { return (T) Add (new T ()); }

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32 {
		Color color;
		public Color32 (byte r, byte g, byte b, byte a) { color = new Color (r / 255f, g / 255f, b / 255f, a / 255f); }
		public static implicit operator Color (Color32 c) { return c.color; }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		// the upper bound is excluded
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Time { public const float deltaTime = 0.02f; }	// the fixed step

	public enum KeyCode { Space }

	// set by the host; Space is down for one step
	public static class Input {
		public static float horizontal, vertical;
		public static bool space;
		public static float GetAxis (string axis) { return axis == "Horizontal" ? horizontal : vertical; }
		public static bool GetKeyDown (KeyCode key) { return space; }
	}

	public static class Application {
		public static Action[] levels = new Action[1];
		public static int loadedLevel;
		// empties the scene and runs the level's builder
		public static void LoadLevel (int level) {
			Engine.objects.Clear ();
			loadedLevel = level;
			levels[level] ();
		}
	}

	// the engine's part: the scene and one step of the frame loop
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static List<T> All<T> () { return objects.SelectMany (o => o.components.OfType<T> ()).ToList (); }

		// the messages are private methods: sent by reflection
		static void Send (IEnumerable<MonoBehaviour> to, string message, params object[] args) {
			foreach (MonoBehaviour b in to)
				b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (b, args);
		}

		public static void Step () {
			MonoBehaviour next;
			// Start once for each behaviour, and for those that Start spawns
			while ((next = All<MonoBehaviour> ().FirstOrDefault (started.Add)) != null)
				Send (new[] { next }, "Start");
			Send (All<MonoBehaviour> (), "FixedUpdate");
			foreach (Rigidbody r in All<Rigidbody> ())
				r.transform.position += r.velocity * Time.deltaTime;
			List<Collider> colliders = All<Collider> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position + b.transform.position * -1).magnitude >= a.radius + b.radius)
						touching.Remove ((a, b));
					else if (touching.Add ((a, b))) {	// once, until they part
						Send (a.gameObject.components.OfType<MonoBehaviour> (), "OnTriggerEnter", b);
						Send (b.gameObject.components.OfType<MonoBehaviour> (), "OnTriggerEnter", a);
					}
				}
			Send (All<MonoBehaviour> (), "Update");
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			Input.space = false;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
