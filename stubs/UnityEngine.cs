// Stand-in for the Unity engine: not Unity. It holds only the members the game's scripts call, and the
// part the host (host/) drives in Engine: the build list, level loads and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool Gone => destroyed;
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.Gone;
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name;

		public static Object Instantiate(Object original) {
			Transform t = original is Component c ? c.transform : ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = Copy(source, null, map);
			// Public fields are copied, as Unity serializes them; private ones start fresh.
			foreach (var pair in map) {
				if (pair.Key is Component from && !(from is Transform)) {
					foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy.Tree());
			return map[original];
		}
		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			}
			foreach (Transform child in source.transform.children) {
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}
		// A reference into the original, arrays included, points at the clone's counterpart.
		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue(o, out Object mapped)) {
				return mapped;
			}
			if (value is Array array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}
		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			// Only a GameObject is queued here, so a component passed in stays in place, whereas
			// Unity's Destroy also removes a single component.
			if (obj is GameObject g) {
				Engine.doomed.Add(g);
			}
		}
		public static void DestroyObject(Object obj) => Destroy(obj);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = (Transform)Add(new Transform());
			Engine.scene.Add(this);
		}
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here. Unity calls OnEnable or OnDisable at once, and Awake on the
		/// first activation, while this stub leaves Awake to the next Frame's Awaken pass.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				Engine.Call(c, methodName, value);
			}
		}
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		internal override bool Gone => gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform mParent;
		// Children move with their parent.
		public Vector3 position {
			// A child's position is its parent's position plus localPosition, with no parent
			// rotation or scale applied, unlike Unity's Transform.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 keep = position;
				mParent?.children.Remove(this);
				mParent = value;
				value?.children.Add(this);
				position = keep;
			}
		}
		public void DetachChildren() {
			foreach (Transform child in children.ToArray()) {
				child.parent = null;
			}
		}
		// Points the forward (z) axis at the target.
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			double degrees = 180 / Math.PI;
			rotation.eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0);
		}
		/// <summary>
		/// Angles simply add and are never wrapped: four turns of (0, 0, 90) read 360 here, where
		/// Unity's eulerAngles would read 0.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) => rotation.eulerAngles += eulerAngles;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => new Vector3(0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public override string ToString() => eulerAngles.ToString();
	}
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public static class Mathf {
		public static float Round(float f) => (float)Math.Round(f);
	}
	public static class Random {
		internal static System.Random random = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, while Unity's float Range can
		/// return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		// The top is excluded for ints.
		public static int Range(int min, int max) => random.Next(min, max);
	}
	public static class Time {
		/// <summary>
		/// Each frame lasts exactly 0.02 s here, so one second is always 50 frames; in Unity
		/// deltaTime varies from frame to frame.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time;
	}
	public enum KeyCode { B, Escape }
	public static class Input {
		internal static bool tap;
		internal static KeyCode? key;
		public static bool GetKey(KeyCode k) => key == k;
		/// <summary>
		/// A key lasts one frame in this stub, so GetKey and GetKeyDown agree; in Unity GetKey
		/// stays true while the key is held and GetKeyDown only on the press frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) => key == k;
		public static bool GetMouseButtonDown(int button) => button == 0 && tap;
	}
	// Kept for the whole run.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
	}
	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Engine.levels[loadedLevel];
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void LoadLevel(string name) {
			int index = Array.IndexOf(Engine.levels, name);
			if (index < 0) {
				Debug.Log("Level '" + name + "' is not in the build list");
			}
			else {
				LoadLevel(index);
			}
		}
		public static void Quit() => Debug.Log("Application.Quit");
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class HideInInspector : Attribute {}
	public class AudioClip : Object {}
	public class AudioSource : Behaviour {
		public bool mute;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}
	public class Material {
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
	}
	public class Renderer : Component {
		public Material material = new Material();
	}
	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}
	public class BoxCollider : Behaviour {}
	public class Collider2D : Behaviour {}
	public class Collision2D {}
	public class ParticleEmitter : Component {}

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}

	// The engine's own part, which the host drives: the build list, level loads and frames.
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static string[] levels;
		static Action<string> build;
		internal static int? pending;
		internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<GameObject> doomed = new List<GameObject>();

		// Starts from a fresh world at level 0; build makes a level's objects from its name.
		public static void Start(string[] buildList, Action<string> builder) {
			scene.Clear();
			invokes.Clear();
			doomed.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = 0;
			Social.Active = null;
			levels = buildList;
			build = builder;
			pending = 0;
			Flush();
		}
		// Objects made outside the scene, only to be cloned.
		public static GameObject Prefab(GameObject g) {
			foreach (GameObject part in g.Tree()) {
				scene.Remove(part);
			}
			return g;
		}
		// A player's input is a tap or a key held for this frame, or an event that comes after Update.
		public static void Frame(bool tap = false, KeyCode? key = null, Action input = null) {
			Input.tap = tap;
			Input.key = key;
			Awaken(scene);
			foreach (MonoBehaviour c in Live()) {
				if (!c.started) {
					c.started = true;
					Call(c, "Start");
				}
			}
			foreach (MonoBehaviour c in Live().Where(c => c.started)) {
				// FixedUpdate runs exactly once per frame here, before Update; Unity runs it on
				// its own fixed step, zero or more times a frame.
				Call(c, "FixedUpdate");
			}
			foreach (MonoBehaviour c in Live().Where(c => c.started)) {
				Call(c, "Update");
			}
			input?.Invoke();
			Time.time += Time.deltaTime;
			Input.tap = false;
			Input.key = null;
			Flush();
		}
		static IEnumerable<MonoBehaviour> Live() => scene.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.enabled && c != null);
		internal static void Awaken(IEnumerable<GameObject> objects) {
			foreach (MonoBehaviour c in objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())) {
				if (!c.awoken) {
					c.awoken = true;
					Call(c, "Awake");
				}
			}
		}
		// The end of a frame: the Invoke calls that are due, destroyed objects, then a requested level load.
		public static void Flush() {
			foreach (var call in invokes.Where(i => i.time <= Time.time + 0.001f).ToList()) {
				invokes.Remove(call);
				if (call.target != null) {
					Call(call.target, call.method);
				}
			}
			foreach (GameObject g in doomed.ToList()) {
				Kill(g);
			}
			doomed.Clear();
			if (pending is int level) {
				pending = null;
				foreach (GameObject g in scene.Where(g => !Kept(g)).ToList()) {
					Kill(g);
				}
				Application.loadedLevel = level;
				Debug.Log("level " + level + " " + levels[level] + " loaded");
				build(levels[level]);
				Awaken(scene);
			}
		}
		static bool Kept(GameObject g) => g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));
		static void Kill(GameObject g) {
			if (g.destroyed) {
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) {
				Kill(child.gameObject);
			}
			foreach (Component c in g.components.Where(c => c.awoken)) {
				Call(c, "OnDestroy");
			}
			g.destroyed = true;
			scene.Remove(g);
		}
		// Calls a message method, private or not, as Unity and NGUI do; an exception is logged.
		internal static void Call(Component c, string method, object value = null) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			ParameterInfo[] p = m.GetParameters();
			try {
				if (p.Length == 0) {
					m.Invoke(c, null);
				}
				else if (p.Length == 1 && p[0].ParameterType.IsInstanceOfType(value)) {
					m.Invoke(c, new[] { value });
				}
			}
			catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + method);
			}
		}
	}
}
