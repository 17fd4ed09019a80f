// Stand-in for the Unity engine (not rebuilt): the members that src/ calls, plus Host, the engine's
// own part (a scene of objects, frames, taps and keys) for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		internal virtual Object Clone() { return (Object)MemberwiseClone(); }
		/// <summary>
		/// A component is copied alone here, without its object, unlike Unity, which copies the
		/// whole GameObject and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return original.Clone(); }
		public static void Destroy(Object obj) {
			// Destroy acts at once here, and a lone component is only marked and gets no
			// OnDestroy, unlike Unity, which destroys at the end of the frame.
			if (obj is GameObject) ((GameObject)obj).Kill(); else obj.destroyed = true;
		}
		/// <summary>
		/// Passing a Component throws here because of the cast to GameObject; Unity accepts a
		/// component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
		public static T FindObjectOfType<T>() where T : Component {
			return Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
			Wake();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}
		Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = components.OfType<T>().ToList();
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		public void SendMessage(string methodName) {
			// A message that no component handles is silently dropped here, while Unity logs an
			// error by default.
			foreach (Component c in components.ToArray()) c.Send(methodName);
		}
		/// <summary>
		/// Only the whole name matches here; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Host.scene.Find(g => g.name == name && g.activeInHierarchy); }

		// Awake runs once, when the component's object is first active in the hierarchy.
		internal void Wake() {
			foreach (Component c in components.ToArray())
				if (!c.awakeCalled && activeInHierarchy) {
					c.awakeCalled = true;
					c.Send("Awake");
				}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}
		internal void Kill() {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			foreach (Component c in components) {
				if (c.awakeCalled) c.Send("OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			transform.parent = null;
			Host.scene.Remove(this);
		}
		// A copy of the object with its children and components; references inside point at the copy.
		internal override Object Clone() {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(copies);
			foreach (Object o in copies.Values)
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(o) as Object;
						if (value != null && copies.ContainsKey(value)) f.SetValue(o, copies[value]);
					}
			copy.Wake();
			return copy;
		}
		GameObject Copy(Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(name) { active = active };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components.Where(c => c != transform)) {
				Component k = (Component)c.Clone();
				k.awakeCalled = k.startCalled = false;
				copies[c] = k;
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copies).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awakeCalled, startCalled;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		// Messages are found by name, private ones and base classes' included.
		internal MethodInfo Method(string name) {
			for (Type t = GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}
		internal void Send(string name) {
			MethodInfo m = Method(name);
			if (m != null) m.Invoke(this, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		// Runs to its first yield at once, then one step a frame.
		public void StartCoroutine(IEnumerator routine) { Run(routine, null); }
		public void StartCoroutine(string methodName) { Run((IEnumerator)Method(methodName).Invoke(this, null), methodName); }
		// Stops only the coroutines started by this name.
		public void StopCoroutine(string methodName) { Host.coroutines.RemoveAll(c => c.owner == this && c.method == methodName); }
		void Run(IEnumerator routine, string methodName) {
			if (routine.MoveNext()) Host.coroutines.Add((this, routine, methodName));
		}
	}

	public static class Host {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, string method)> coroutines = new List<(MonoBehaviour, IEnumerator, string)>();

		// One frame: Start once, Update, a step of each coroutine, then the Invokes that are due.
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = Input.pressed;
			Input.pressed = new List<KeyCode>();
			foreach (Behaviour b in Behaviours())
				if (!b.startCalled) {
					b.startCalled = true;
					b.Send("Start");
				}
			foreach (Behaviour b in Behaviours()) b.Send("Update");
			foreach (var c in coroutines.ToArray())
				if (!c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) coroutines.Remove(c);
			foreach (var i in invokes.ToArray())
				if (i.time <= Time.time && invokes.Remove(i) && i.target) i.target.Send(i.method);
		}
		static Behaviour[] Behaviours() {
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToArray();
		}
		public static void Tap(GameObject target) {
			if (!target.activeInHierarchy) return;
			target.SendMessage("OnMouseDown");
			target.SendMessage("OnMouseUp");
		}
		// Seen by Input.GetKeyDown in the next frame.
		public static void Press(KeyCode key) { Input.pressed.Add(key); }
		// An empty scene and a fresh engine, for each test.
		public static void Reset() {
			while (scene.Count > 0) scene[0].Kill();
			invokes.Clear();
			coroutines.Clear();
			Input.pressed.Clear();
			Input.down.Clear();
			PlayerPrefs.values.Clear();
			Resources.prefabs.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Application.loadedLevel = 0;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Transform parent {
			get { return parentTransform; }
			set {
				// Reparenting keeps localPosition here, unlike Unity, which keeps the world
				// position instead.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds {
		public Vector3 min, max;
		public Bounds(Vector3 center, Vector3 size) {
			min = new Vector3(center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2);
			max = new Vector3(center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2);
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		// Orthographic: orthographicSize is half the screen's height in world units.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 eye = transform.localPosition;
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3((position.x - eye.x) * pixels + Screen.width / 2f, (position.y - eye.y) * pixels + Screen.height / 2f, position.z - eye.z);
		}
	}

	public class Renderer : Component {
		public Bounds bounds;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Cubemap : Texture { }

	public class Shader : Object {
		/// <summary>
		/// Any name gives a new shader here; Unity gives null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { values[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return values.TryGetValue(propertyName, out object v) ? (Texture)v : null; }
		public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
		public float GetFloat(string propertyName) { return values.TryGetValue(propertyName, out object v) ? (float)v : 0; }
		internal override Object Clone() {
			Material copy = (Material)base.Clone();
			copy.values = new Dictionary<string, object>(values);
			return copy;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Playback never ends on its own here; in Unity, isPlaying turns false when a non-looping
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
		public static bool pause;
	}

	public class TextMesh : Component {
		public string text;
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Time {
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 1000, height = 800;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// Destroys every object that DontDestroyOnLoad did not keep; the host then builds the level.
		public static void LoadLevel(int index) {
			// Objects go at once and no level is built here; Unity loads the level's scene in
			// their place.
			foreach (GameObject g in Host.scene.ToArray())
				if (g && g.transform.parent == null && !g.kept) g.Kill();
			loadedLevel = index;
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static Vector3 mousePosition;
		internal static List<KeyCode> pressed = new List<KeyCode>(), down = new List<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class SystemInfo {
		public static int processorCount = Environment.ProcessorCount;
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	// Prefabs that the host registers under a path.
	public static class Resources {
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static Object Load(string path) { return prefabs.TryGetValue(path, out Object o) ? o : null; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
