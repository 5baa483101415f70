// Stand-in for the Unity engine, which does not run here: the members that src/ and the other
// stand-ins call, and a plain scene with its frame loop (Engine), driven one frame at a time by
// the example, which plays the engine's host part. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine.Events {
	public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; }

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
		// The switch happens at the end of the frame.
		public static void LoadScene(string sceneName) { Engine.nextScene = sceneName; }
	}
}

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion { public static Quaternion identity => new Quaternion(); }
	public struct Rect { public float width, height; }

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct Plane {
		Vector3 normal;
		float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

		public bool Raycast(Ray ray, out float enter) {
			float along = Vector3.Dot(ray.direction, normal);
			enter = along == 0 ? 0 : -(Vector3.Dot(ray.origin, normal) + distance) / along;
			return along != 0 && enter > 0;
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly 1/60 s here, unlike Unity, where deltaTime is the measured
		/// time of the last frame.
		/// </summary>
		public static float deltaTime => 1f / Engine.framesPerSecond;
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode { Escape }

	// The host sets these for one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld;
		public static KeyCode? key;
		/// <summary>
		/// The button argument is ignored, so any button reports the one mouse state; Unity tracks
		/// each button apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static bool GetMouseButton(int button) => mouseHeld;
		/// <summary>
		/// True only in the frame the host set the key, whereas Unity's GetKey stays true while the
		/// key is held.
		/// </summary>
		public static bool GetKey(KeyCode code) => key == code;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum SystemLanguage { English, Korean }

	public static class Application {
		public static RuntimePlatform platform;
		public static SystemLanguage systemLanguage;
		public static void Quit() { Debug.Log("Application.Quit()"); Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) => prefs.TryGetValue(key, out object value) ? value as string : "";
		public static void Save() { }
	}

	public class TextAsset : Object {
		readonly string text;
		public TextAsset(string text) { this.text = text; }
		public override string ToString() => text;
	}

	// The game's Resources folder is Resources/ in the working folder; a text asset is an .xml file.
	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine("Resources", path + ".xml");
			// The type argument is ignored and any found file comes back as a TextAsset; Unity
			// returns only an asset of the asked type.
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}
	}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Only GameObjects can be destroyed here: a component fails the cast and throws, while
		/// Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.destroying.Add((GameObject)obj); }

		// Copies a GameObject and its components; their references to the original or its
		// components point at the copy's.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			Dictionary<object, object> copies = new Dictionary<object, object> { { source, copy } };
			copy.components.Clear();
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				copies[component] = clone;
				copy.components.Add(clone);
			}
			foreach (Component clone in copy.components)
				for (Type type = clone.GetType(); type != null; type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(clone) is object value && copies.TryGetValue(value, out object mapped))
							field.SetValue(clone, mapped);
			copy.transform.position = position;
			foreach (Component clone in copy.components.ToArray())
				Engine.Send(clone, "Awake");
			return copy as T;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(component => component is T);

		// Awake runs at once, or after the scene's builder while a scene loads.
		public T AddComponent<T>() where T : Component {
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (!Engine.loading) Engine.Send(component, "Awake");
			return component;
		}

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

		public void SendMessage(string methodName, object value = null) {
			// A message that no component answers is skipped silently, whereas Unity's default
			// SendMessage logs an error.
			foreach (Component component in components.ToArray()) Engine.Send(component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	// No rotation is kept, so local space is world space.
	public class Transform : Component {
		public Vector3 position { get; set; }
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// A plain field: setting it does not make the child move with its parent as in Unity; here
		/// it only feeds activeInHierarchy.
		/// </summary>
		public Transform parent;
		public void Translate(Vector3 translation) { position += translation; }
	}

	public class RectTransform : Component {
		public Vector2 sizeDelta;
		public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;
		/// <summary>
		/// The first live object with a Camera, whatever its tag; Unity's Camera.main is the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.Live().Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);

		// An orthographic camera looking along +z.
		public Ray ScreenPointToRay(Vector3 pos) {
			float height = orthographicSize * 2;
			Vector3 offset = new Vector3((pos.x / Screen.width - 0.5f) * height * aspect, (pos.y / Screen.height - 0.5f) * height, 0);
			return new Ray { origin = transform.position + offset, direction = new Vector3(0, 0, 1) };
		}
	}

	public class Animator : Component {
		public void SetBool(string name, bool value) { Debug.Log(gameObject.name + " animator: " + name + " = " + value); }
	}

	// A sphere of the given radius.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Sprite : Object {
		public Bounds bounds;
	}

	public class Renderer : Component {
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	// The host side: the scene, the frame loop and the scene switch.
	public static class Engine {
		public const int framesPerSecond = 60;
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static bool quit;
		internal static string activeScene, nextScene;
		internal static bool loading;
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int wakeFrame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static int frameCount;

		internal static IEnumerable<GameObject> Live() => scene.ToArray().Where(go => go != null && go.activeInHierarchy);

		internal static void Send(Component component, string message, object value = null) {
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		// Runs the routine up to its first yield.
		internal static void Run(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				float seconds = routine.Current is WaitForSeconds wait ? wait.seconds : 0;
				routines.Add((owner, routine, frameCount + Math.Max(1, (int)Math.Round(seconds * framesPerSecond))));
			}
		}

		// The host's input of this frame (a tap on a button, the app's pause) comes after Start.
		public static void Frame(Action input = null) {
			foreach (GameObject go in Live())
				foreach (Component component in go.components.ToArray())
					if (component is MonoBehaviour behaviour && !behaviour.started) {
						behaviour.started = true;
						Send(behaviour, "Start");
					}
			input?.Invoke();
			foreach (GameObject go in Live())
				foreach (Component component in go.components.ToArray()) Send(component, "Update");
			foreach (var entry in routines.ToArray())
				if (entry.owner == null) routines.Remove(entry);
				else if (entry.wakeFrame <= frameCount && entry.owner.gameObject.activeInHierarchy) {
					routines.Remove(entry);
					Run(entry.owner, entry.routine);
				}
			Touch();

			foreach (GameObject go in destroying.ToArray()) Remove(go);
			destroying.Clear();
			if (nextScene != null) Load();
			Input.mouseDown = Input.mouseHeld = false;
			Input.key = null;
			frameCount++;
		}

		// OnTriggerEnter to both objects when two colliders come into contact.
		static void Touch() {
			Collider[] colliders = Live().Select(go => go.GetComponent<Collider>()).Where(collider => collider != null).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					// Sent for any overlap of two spheres, without the Rigidbody and trigger
					// setting that Unity requires.
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			contacts = now;
		}

		static void Remove(GameObject go) {
			// Only OnDisable is sent; Unity also sends OnDestroy to a destroyed object's
			// behaviours.
			if (go.activeInHierarchy) go.SendMessage("OnDisable");
			go.destroyed = true;
			go.components.ForEach(component => component.destroyed = true);
			scene.Remove(go);
		}

		static void Load() {
			scene.ToList().ForEach(Remove);
			destroying.Clear();
			activeScene = nextScene;
			nextScene = null;
			loading = true;
			builders[activeScene]();
			loading = false;
			foreach (GameObject go in Live())
				foreach (Component component in go.components.ToArray()) Send(component, "Awake");
		}
	}
}
