// Stand-in for the Unity engine: only the members that the scripts and the start call.
// Objects live in one scene list; the start (example/Scene.cs) runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference is false here. In Unity, an object that has been destroyed also
		/// tests false.
		/// </summary>
		public static implicit operator bool(Object exists) {
			return !ReferenceEquals(exists, null);
		}

		// Clones a GameObject with its components and children.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The rotation argument is ignored, and the copy keeps the original's angles. Unity
			// applies the given rotation.
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Removes the object and its children from the scene at once, and a component throws at
		/// the cast. Unity delays destruction until after the current update and also accepts
		/// components.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			gameObject.Remove();
		}

		// The active objects of type T, or the components of type T on active objects.
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.scene.ToArray()) {
				if (!gameObject.activeInHierarchy) continue;
				if (gameObject is T) found.Add(gameObject as T);
				foreach (Component component in gameObject.components)
					if (component is T) found.Add(component as T);
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components)
				if (component is T) return (T)(object)component;
			return default(T);
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return scene.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		// Calls the method of that name on each enabled component, private ones too.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				if (component is Behaviour && !((Behaviour)component).enabled) continue;
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		/// <summary>
		/// The copy keeps the original's name, where Unity appends (Clone). Its components are
		/// shallow copies, so a field that points into the original's hierarchy still points there,
		/// where Unity would point it at the copy's counterpart.
		/// </summary>
		internal GameObject Clone() {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components)
				if (!(component is Transform)) copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform) {
				GameObject childCopy = child.gameObject.Clone();
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}

		internal void Remove() {
			scene.Remove(this);
			foreach (Transform child in transform) child.gameObject.Remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	// Position follows the parent; rotation is kept as angles only.
	public class Transform : Component, IEnumerable {
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(float x, float y, float z) {
			eulerAngles = eulerAngles + new Vector3(x, y, z);
		}

		/// <summary>
		/// Adds to the local position without regard to rotation. Unity's Translate by default
		/// moves along the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 translation) {
			localPosition = localPosition + translation;
		}
	}

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 up = new Vector2(0, 1);

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// Setting the seed starts the same sequence again.
		public static int seed {
			set { random = new System.Random(value); }
		}

		public static float value {
			get { return (float)random.NextDouble(); }
		}

		// The maximum is left out.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	// Set by the host each frame; time and deltaTime are scaled by timeScale.
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Set by the host for one frame: a tap and where it fell.
	public static class Input {
		public static bool tapped;
		public static Vector3 mousePosition;

		/// <summary>
		/// The button number is ignored, so one tap counts as a press of any button, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return tapped;
		}
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 800;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class Collider2D : Behaviour { }

	public class GUIText : Behaviour { }

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color { r = 1, a = 1 };
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// Records what each OnGUI pass draws; the host clears it before the pass and presses a button by its label.
	public static class GUI {
		public static readonly List<string> drawn = new List<string>();
		public static string pressed;

		public static void Label(Rect position, string text) {
			drawn.Add(text);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(text);
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("[" + text + "]");
			if (text != pressed) return false;
			pressed = null;
			return true;
		}
	}

	// Kept in a file, so that the scores outlast a restart.
	public static class PlayerPrefs {
		private static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, int> prefs;

		// Setting it starts again from that file.
		public static string path {
			get { return file; }
			set { file = value; prefs = null; }
		}

		private static Dictionary<string, int> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file)) {
							string[] pair = line.Split('=');
							prefs[pair[0]] = int.Parse(pair[1]);
						}
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) {
			return Prefs.ContainsKey(key);
		}

		public static int GetInt(string key) {
			int value;
			Prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Prefs[key] = value;
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Prefs) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
			Console.WriteLine("PlayerPrefs saved: " + string.Join(", ", lines));
		}
	}

	// Sign-in and leaderboard stand-in: it signs in and records what is reported.
	public static class Social {
		public static readonly SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();
		public static readonly List<string> reported = new List<string>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Report(board + ": " + score, callback);
		}

		public static void ReportProgress(string achievement, double progress, Action<bool> callback) {
			Report(achievement + ": " + progress + "%", callback);
		}

		private static void Report(string entry, Action<bool> callback) {
			reported.Add(entry);
			Console.WriteLine("leaderboard: " + entry);
			callback(localUser.authenticated);
		}
	}

	public static class Application {
		public static void OpenURL(string url) {
			Console.WriteLine("opened: " + url);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public class LocalUser {
		public bool authenticated;

		/// <summary>
		/// Signs in at once and always succeeds, calling back before it returns, whereas a platform
		/// sign-in may fail or answer later.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Console.WriteLine("sign-in: signed in");
			callback(authenticated);
		}
	}
}

// The engine's ahead-of-time compiling attributes; the scripts use none of them.
namespace AOT { }
