// Stand-in for the game engine's scripting API (namespace UnityEngine): a plain object model, the
// frame loop that sends the scripts' messages, and contacts that the console host makes. No physics
// and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return ReferenceEquals (a, b) || (IsNull (a) && IsNull (b));
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public override string ToString ()
		{
			return name;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.Destroy (obj, t);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Clone (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : (Object)copy.components [source.components.IndexOf ((Component)original)];
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.Live ().SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public bool isStatic;

		public GameObject (string name, params Type[] componentTypes)
		{
			this.name = name;
			Type transformType = componentTypes.FirstOrDefault (t => typeof(Transform).IsAssignableFrom (t)) ?? typeof(Transform);
			AddComponent (transformType);
			foreach (Type t in componentTypes.Where (t => t != transformType))
				AddComponent (t);
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable. Awake and
			// Start for scripts of an object that becomes active come from the next Frame.
			active = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault (c => !c.destroyed);
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().Where (c => !c.destroyed).ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			// Unlike Unity's default GetComponentsInChildren, this also returns components on
			// inactive objects.
			return new[] { this }.Concat (transform.Descendants ().Select (t => t.gameObject))
				.SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name only. Unity's GameObject.Find also accepts a slash-separated
			// path, which here finds nothing unless an object is named that way.
			return Engine.Live ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Live ().Where (o => o.tag == tag).ToArray ();
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, active = active, isStatic = isStatic };
			copy.components.Clear ();
			foreach (Component c in components) {
				Component cc = c.Copy ();
				cc.gameObject = copy;
				copy.components.Add (cc);
			}
			if (parent != null) {
				copy.transform.parentTransform = parent;
				parent.children.Add (copy.transform);
			}
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Clone (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy ()
		{
			Component c = (Component)MemberwiseClone ();
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (new Engine.Routine { owner = this, steps = routine });
		}

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.routines.Add (new Engine.Routine { owner = this, method = methodName, wakeAt = Time.time + time, repeat = repeatRate });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal override Component Copy ()
		{
			MonoBehaviour c = (MonoBehaviour)base.Copy ();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		internal Transform parentTransform;
		public Vector3 localPosition;
		Vector3 localEuler;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, e = eulerAngles;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				eulerAngles = e;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			// Looks at direct children by exact name only, whereas Unity's Find and FindChild also
			// follow a slash-separated path.
			return children.FirstOrDefault (c => c.name == name);
		}

		internal IEnumerable<Transform> Descendants ()
		{
			return children.SelectMany (c => new[] { c }.Concat (c.Descendants ()));
		}

		public Vector3 position {
			// Parent position plus local position, ignoring the parent's rotation and scale,
			// unlike Unity. Example: with the parent at (1,0,0) turned 90° about y, local (0,0,1)
			// gives (1,0,1) here, where Unity gives (2,0,0).
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localEulerAngles {
			get { return localEuler; }
			set { localEuler = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		public Vector3 eulerAngles {
			// Angles are summed axis by axis rather than composed as rotations, so this agrees
			// with Unity only when parent and child turn about the same single axis.
			get { return parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		static float Wrap (float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public void Translate (Vector3 translation)
		{
			localPosition += Quaternion.Euler (localEuler) * translation;
		}

		public void Rotate (Vector3 eulers)
		{
			// Adds Euler angles, whereas Unity composes a rotation about the object's own axes.
			// The two agree only while every turn is about one axis.
			localEulerAngles += eulers;
		}

		internal override Component Copy ()
		{
			Transform t = (Transform)base.Copy ();
			t.children = new List<Transform> ();
			t.parentTransform = null;
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin;
		public Vector2 anchorMax;
		public Vector2 anchoredPosition;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// The engine's order: z first, then x, then y.
		public static Quaternion Euler (Vector3 e)
		{
			double h = Math.PI / 360;
			double cx = Math.Cos (e.x * h), sx = Math.Sin (e.x * h), cy = Math.Cos (e.y * h), sy = Math.Sin (e.y * h);
			double cz = Math.Cos (e.z * h), sz = Math.Sin (e.z * h);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public Vector3 eulerAngles {
			get {
				double d = 180 / Math.PI;
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				Vector3 e = new Vector3 ((float)(Math.Asin (Math.Max (-1, Math.Min (1, -m12))) * d),
					(float)(Math.Atan2 (m02, m22) * d), (float)(Math.Atan2 (m10, m11) * d));
				return new Vector3 ((e.x + 360) % 360, (e.y + 360) % 360, (e.z + 360) % 360);
			}
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public override string ToString ()
		{
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Clamp01 (float t)
		{
			return Math.Max (0, Math.Min (1, t));
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp01 (t);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			// Max is excluded here because NextDouble stays below 1, while Unity's float Range
			// includes max.
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get { return (float)Engine.scaledTime; } }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogException (Exception exception)
		{
			Console.WriteLine ("Exception: " + exception.GetType ().Name + ": " + exception.Message);
		}
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			Debug.Log ("Load scene: " + name);
			// Only prints and records the name. No scene is unloaded or loaded here, whereas Unity
			// loads the level.
			Engine.requestedScene = name;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Open URL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory and for ints only, so nothing outlives the process. Unity's PlayerPrefs
		/// keeps values between runs and also holds floats and strings.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot (AudioClip clip)
		{
			// Prints the clip's name. Nothing is played, and volume is not used.
			Debug.Log ("Sound: " + (clip ? clip.name : "none"));
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;

		public Material (string name)
		{
			this.name = name;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			// propertyName is ignored, so any name sets the main texture offset, whereas Unity
			// sets the named texture property.
			mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public float drag;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to)
		{
		}

		public static void DrawWireSphere (Vector3 center, float radius)
		{
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	/// <summary>The device's own spinner: prints what it would show.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
			Debug.Log ("Activity indicator style: " + style);
		}

		public static void StartActivityIndicator ()
		{
			Debug.Log ("Activity indicator shown");
		}
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>
	/// The engine's part, for the host: the objects of the scene, one frame of the loop, contacts
	/// between objects and the scene asked for by LoadLevel.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static string requestedScene;
		public static int frame;
		public static event Action tick;
		internal static double scaledTime;
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		static readonly List<GameObject[]> contacts = new List<GameObject[]> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public double wakeAt;
			public float repeat;
		}

		internal static IEnumerable<GameObject> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).ToList ();
		}

		static IEnumerable<MonoBehaviour> Scripts (GameObject o)
		{
			return o.components.OfType<MonoBehaviour> ().Where (s => !s.destroyed).ToList ();
		}

		/// <summary>Sends a message by name, as the engine does, to every enabled script of an active object.</summary>
		public static void Send (GameObject target, string message, object argument = null)
		{
			if (!target.activeInHierarchy)
				return;
			foreach (MonoBehaviour script in Scripts (target).Where (s => s.enabled && s.started))
				Call (script, message, argument);
		}

		static void Call (MonoBehaviour script, string message, object argument)
		{
			var key = Tuple.Create (script.GetType (), message);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (script, m.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		public static void Frame ()
		{
			frame++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			scaledTime += Time.deltaTime;
			StartNew ();
			if (Time.timeScale > 0) {
				// FixedUpdate runs exactly once per 0.02 s frame and not at all while timeScale is
				// 0. Unity runs it zero or more times per rendered frame to keep a fixed step.
				ForEachScript ("FixedUpdate");
				foreach (GameObject[] pair in contacts.ToList ()) {
					Send (pair [0], "OnTriggerStay", FirstCollider (pair [1]));
					Send (pair [1], "OnTriggerStay", FirstCollider (pair [0]));
				}
			}
			ForEachScript ("Update");
			if (tick != null)
				tick ();
			foreach (Routine r in routines.ToList ()) {
				if (!r.owner || (r.steps != null && !r.owner.gameObject.activeInHierarchy))
					routines.Remove (r);
				else if (r.wakeAt <= scaledTime + 1e-6)
					Resume (r);
			}
			foreach (var d in destroys.ToList ().Where (d => d.Value <= scaledTime + 1e-6)) {
				destroys.Remove (d);
				DestroyNow (d.Key);
			}
		}

		static void StartNew ()
		{
			while (true) {
				var fresh = Live ().SelectMany (Scripts).Where (s => !s.awoken).ToList ();
				foreach (MonoBehaviour s in fresh) {
					s.awoken = true;
					Call (s, "Awake", null);
				}
				var ready = Live ().SelectMany (Scripts).Where (s => !s.started && s.enabled).ToList ();
				if (fresh.Count == 0 && ready.Count == 0)
					return;
				foreach (MonoBehaviour s in ready) {
					s.started = true;
					Call (s, "Start", null);
				}
			}
		}

		static void ForEachScript (string message)
		{
			foreach (GameObject o in Live ())
				Send (o, message);
		}

		internal static void Run (Routine r)
		{
			routines.Add (r);
			Resume (r);
		}

		static void Resume (Routine r)
		{
			try {
				if (r.method != null) {
					Call (r.owner, r.method, null);
					if (r.repeat < 0)
						routines.Remove (r);
					else
						r.wakeAt += r.repeat;
				} else if (!r.steps.MoveNext ()) {
					routines.Remove (r);
				} else {
					WaitForSeconds wait = r.steps.Current as WaitForSeconds;
					// A yield other than WaitForSeconds wakes 1e-4 s of scaled time later. That is
					// the next frame while timeScale > 0, but never while it is 0, whereas Unity
					// resumes it on the next frame in either case.
					r.wakeAt = scaledTime + (wait == null ? 1e-4 : wait.seconds);
				}
			} catch (Exception e) {
				Debug.LogException (e);
				routines.Remove (r);
			}
		}

		internal static void Destroy (Object obj, float t)
		{
			if (!ReferenceEquals (obj, null))
				destroys.Add (new KeyValuePair<Object, double> (obj, scaledTime + t));
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove ((Component)obj);
				return;
			}
			foreach (Transform t in go.transform.Descendants ().Concat (new[] { go.transform }).ToList ()) {
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach (c => c.destroyed = true);
				objects.Remove (t.gameObject);
				contacts.RemoveAll (p => p.Contains (t.gameObject));
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
		}

		/// <summary>Destroys every object at once, for a scene change.</summary>
		public static void Clear ()
		{
			foreach (GameObject o in objects.ToList ())
				DestroyNow (o);
			routines.Clear ();
			destroys.Clear ();
			contacts.Clear ();
			requestedScene = null;
		}

		static Collider FirstCollider (GameObject o)
		{
			return o.components.OfType<Collider> ().FirstOrDefault (c => c.enabled);
		}

		static bool Untouchable (GameObject o)
		{
			var colliders = o.components.OfType<Collider> ().ToList ();
			return colliders.Count > 0 && colliders.All (c => !c.enabled);
		}

		/// <summary>Brings two objects into contact: trigger or collision messages on both sides.</summary>
		public static bool Touch (GameObject a, GameObject b)
		{
			if (Untouchable (a) || Untouchable (b))
				return false;
			Collider ca = FirstCollider (a), cb = FirstCollider (b);
			if ((ca && ca.isTrigger) || (cb && cb.isTrigger)) {
				contacts.Add (new[] { a, b });
				Send (a, "OnTriggerEnter", cb);
				Send (b, "OnTriggerEnter", ca);
			} else {
				Send (a, "OnCollisionEnter", new Collision { gameObject = b });
				Send (b, "OnCollisionEnter", new Collision { gameObject = a });
			}
			return true;
		}

		public static bool Touching (GameObject a, GameObject b)
		{
			return contacts.Any (p => p.Contains (a) && p.Contains (b));
		}

		/// <summary>Ends a contact: both sides get OnTriggerExit.</summary>
		public static void Part (GameObject a, GameObject b)
		{
			contacts.RemoveAll (p => p.Contains (a) && p.Contains (b));
			Send (a, "OnTriggerExit", FirstCollider (b));
			Send (b, "OnTriggerExit", FirstCollider (a));
		}

		public static void Particle (GameObject a, GameObject b)
		{
			Send (a, "OnParticleCollision", b);
		}
	}
}
