// Stand-in for the Unity engine, which can't be had here: only the members the game calls, and a
// plain frame loop (Engine) that the host drives. It draws nothing: sound and particles print a line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: the scene, the registered levels and one frame.</summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static System.Action[] levels;
		internal static List<(MonoBehaviour b, string m, float t)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static int next = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// Empties the scene and builds the level the host registered, which wakes up at once.
		public static void load (int level) {
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			next = -1;
			levels [level] ();
			wake ();
		}

		public static void frame () {
			Time.time = ++Time.frameCount * Time.deltaTime;
			wake ();
			foreach (GameObject o in objects.ToArray ())
				foreach (MonoBehaviour b in behaviours (o))
					if (b.enabled)
						send (b, "Update");
			foreach (var i in invokes.Where (i => i.t <= Time.time).OrderBy (i => i.t).ToList ())
				if (invokes.Remove (i))
					send (i.b, i.m);
			List<Collider> cs = objects.Select (o => o.GetComponent<Collider> ()).Where (c => c != null).ToList ();
			var now = new HashSet<(Collider, Collider)> (from a in cs from b in cs where a != b && touches (a, b) select (a, b));
			foreach (var (a, b) in now.Except (touching).ToList ())
				foreach (MonoBehaviour m in behaviours (a.gameObject))
					send (m, "OnTriggerEnter", b);
			touching = now;
			if (next >= 0)
				load (next);
		}

		/// Awake, then Start, once each, for every behaviour in the scene that has not had them.
		static void wake () {
			for (int k = 0; k < 2; k++)
				for (int i = 0; i < objects.Count; i++)
					foreach (MonoBehaviour b in behaviours (objects [i]))
						if (b.woken == k) {
							b.woken++;
							send (b, k == 0 ? "Awake" : "Start");
						}
		}

		static bool touches (Collider a, Collider b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			float r = a.radius + b.radius;
			return (p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y) < r * r;
		}

		static MonoBehaviour[] behaviours (GameObject o) {
			return o.components.OfType<MonoBehaviour> ().ToArray ();
		}

		static void send (MonoBehaviour b, string method, params object[] args) {
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, args);
		}
	}

	/// <summary>Object.</summary>
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original) {
			GameObject c = ((GameObject)original).clone ();
			Engine.objects.Add (c);
			return c;
		}

		public static void Destroy (Object obj) {
			Engine.objects.Remove ((GameObject)obj);
			Engine.invokes.RemoveAll (i => i.b.gameObject == obj);
		}

		internal Object copy () {
			return (Object)MemberwiseClone ();
		}
	}

	/// <summary>Game object: a tag and components; in the scene once Engine.objects holds it.</summary>
	public class GameObject : Object
	{
		public string tag;
		internal List<Component> components = new List<Component> ();

		public GameObject () {
			AddComponent<Transform> ();
		}

		public Transform transform { get { return GetComponent<Transform> (); } }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.tag == tag).ToArray ();
		}

		internal GameObject clone () {
			GameObject c = (GameObject)copy ();
			c.components = components.Select (m => (Component)m.copy ()).ToList ();
			c.components.ForEach (m => m.gameObject = c);
			c.transform.children = transform.children.Select (t => t.gameObject.clone ().transform).ToList ();
			return c;
		}
	}

	/// <summary>Component.</summary>
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>Transform: position, turn and children.</summary>
	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		internal List<Transform> children = new List<Transform> ();
		public Transform parent { set { value.children.Add (this); } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Translate (float x, float y, float z) {
			position += new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z) {
			eulerAngles += new Vector3 (x, y, z);
		}
	}

	/// <summary>Behaviour.</summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>MonoBehaviour: the engine calls its methods by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal int woken;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public bool IsInvoking (string methodName) {
			return Engine.invokes.Any (i => i.b == this && i.m == methodName);
		}
	}

	/// <summary>Renderer: whether the object is drawn.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>Collider: a circle in x, y.</summary>
	public class Collider : Component
	{
		public float radius;
	}

	/// <summary>AudioClip.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>AudioSource: prints what would be heard.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip) {
			System.Console.WriteLine ("sound: " + clip.name);
		}
	}

	/// <summary>ParticleSystem: prints what would be seen.</summary>
	public class ParticleSystem : Component
	{
		public Color startColor;

		public void Play () {
			System.Console.WriteLine ("particles at ({0:0.00}, {1:0.00}) in colour ({2}, {3}, {4})", transform.position.x, transform.position.y, startColor.r, startColor.g, startColor.b);
		}
	}

	/// <summary>Vector3.</summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	/// <summary>Vector2.</summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>Color.</summary>
	public struct Color
	{
		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	/// <summary>KeyCode.</summary>
	public enum KeyCode { None, Escape }

	/// <summary>Input: the host sets the Horizontal axis and the key pressed for each frame.</summary>
	public static class Input
	{
		public static bool simulateMouseWithTouches;
		public static float horizontal;
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}

		public static float GetAxis (string axisName) {
			return axisName == "Horizontal" ? horizontal : 0;
		}
	}

	/// <summary>Application: a level loads at the end of the frame.</summary>
	public static class Application
	{
		public static void LoadLevel (int index) {
			Engine.next = index;
		}
	}

	/// <summary>Mathf.</summary>
	public static class Mathf
	{
		public static float Abs (float f) {
			return System.Math.Abs (f);
		}

		public static float Sign (float f) {
			return f >= 0 ? 1 : -1;
		}
	}

	/// <summary>Time: a fixed 1/60 s a frame.</summary>
	public static class Time
	{
		public const float deltaTime = 1 / 60f;
		public static float time;
		public static int frameCount;
	}

	/// <summary>Random.</summary>
	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	/// <summary>Debug: logs to standard output.</summary>
	public static class Debug
	{
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	/// <summary>PlayerPrefs: kept as key=value lines in the file at path.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> read () {
			return File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
		}

		public static float GetFloat (string key) {
			return read ().TryGetValue (key, out string v) ? float.Parse (v, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetFloat (string key, float value) {
			Dictionary<string, string> d = read ();
			d [key] = value.ToString (CultureInfo.InvariantCulture);
			File.WriteAllLines (path, d.Select (p => p.Key + "=" + p.Value));
		}
	}
}
