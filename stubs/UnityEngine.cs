// Stand-in for the game engine's UnityEngine namespace, which can't be had here: only the members
// that the scripts, the example and the tests call, and EngineLoop, which plays the frames the
// engine would. No gravity, collision detection, rendering or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool removed;

		/// <summary>
		/// Every copy is active whatever the template's state, and only its components are copied,
		/// shallowly, without child objects; Unity's Instantiate keeps the original's active state
		/// and copies the children as well.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			copy.Wake();
			return copy;
		}

		/// <summary>
		/// Takes only a GameObject and removes it after the delay without sending OnDestroy;
		/// Unity's Destroy also removes a single component when given one.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) {
			EngineLoop.removals.Add(((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			Wake();
			return c;
		}

		// Awake reaches a component once, when its object is first active.
		internal void Wake() {
			foreach (Component c in components.Where(c => !c.awoken && activeInHierarchy).ToList()) {
				c.awoken = true;
				EngineLoop.Send(c, "Awake");
			}
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInParent<T>() {
			T c = GetComponent<T>();
			return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T>();
		}

		public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		/// <summary>
		/// A message that no behaviour handles is silently ignored, while Unity logs an error by
		/// default.
		/// </summary>
		public void SendMessage(string method, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) EngineLoop.Send(b, method, value);
		}

		internal void Remove() {
			removed = true;
			scene.Remove(this);
			transform.children.ToList().ForEach(t => t.gameObject.Remove());
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) { EngineLoop.Step(new EngineLoop.Routine { owner = this, body = routine }); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 right { get { return new Vector3(1, 0, 0); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		/// <summary>
		/// Adds force times fixedDeltaTime to the velocity at once, as if the mass were 1; Unity's
		/// default force mode divides by the body's mass and applies the force during the physics
		/// step.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour { }

	public class Collision2D {
		public GameObject gameObject;
		public Collision2D(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return (float)parameters[name]; }
	}

	public class Animation : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// Writes the clip's name to the console instead of playing it, and ignores the volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("PlayOneShot " + clip?.name); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation {
		internal string level;
		internal int frame;
		public float progress;
		public bool isDone;
	}

	public static class Application {
		public static string loadedLevelName = "";
		internal static List<AsyncOperation> loading = new List<AsyncOperation>();

		/// <summary>
		/// Removes every object at once and sends no OnDestroy.
		/// </summary>
		public static void LoadLevel(string name) {
			GameObject.scene.ToList().ForEach(o => o.Remove());
			loadedLevelName = name;
		}

		/// <summary>
		/// progress is never updated; the level loads in the frame after the request, and isDone is
		/// set then.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { level = name, frame = Time.frameCount };
			loading.Add(op);
			return op;
		}
	}

	/// <summary>
	/// Plays frames of 0.02 s in the engine's order; only active objects and enabled behaviours
	/// get the messages.
	/// </summary>
	public static class EngineLoop {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		static List<Routine> routines = new List<Routine>();
		internal static List<(GameObject obj, float due)> removals = new List<(GameObject, float)>();

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds / 0.02f); n > 0; n--) Frame();
		}

		static void Frame() {
			Time.frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live().Where(b => !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0) {
				Live().ForEach(b => Send(b, "FixedUpdate"));
				foreach (Rigidbody2D rb in GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
					rb.transform.position = rb.transform.position + (Vector3)rb.velocity * Time.fixedDeltaTime;
			}
			Live().ForEach(b => Send(b, "Update"));
			foreach (Routine r in routines.ToList()) {
				if (r.owner.gameObject.removed) routines.Remove(r);
				else if (Time.time >= r.until && r.frame < Time.frameCount) {
					routines.Remove(r);
					Step(r);
				}
			}
			Live().ForEach(b => Send(b, "LateUpdate"));
			foreach (var due in removals.Where(d => d.due <= Time.time).ToList()) {
				removals.Remove(due);
				due.obj.Remove();
			}
			foreach (AsyncOperation op in Application.loading.Where(op => op.frame < Time.frameCount).ToList()) {
				Application.loading.Remove(op);
				Application.LoadLevel(op.level);
				op.isDone = true;
			}
		}

		static List<Behaviour> Live() {
			return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
		}

		internal static void Step(Routine r) {
			if (!r.body.MoveNext()) return;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			r.frame = Time.frameCount;
			routines.Add(r);
		}

		internal static void Send(Component target, string method, params object[] args) {
			if (target.gameObject.removed) return;
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
