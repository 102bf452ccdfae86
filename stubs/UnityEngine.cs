// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which is
// not in this repo: a plain replacement that runs the game's scripts without the engine. It keeps
// objects, components and their life cycle, frames, scenes, PlayerPrefs, Animation clip events, and
// a renderer that draws nothing. It holds only the members the game calls, plus Engine and
// SceneManager, with which the example steps frames, presses keys and builds each scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	/// <summary>The build settings: scene names in build order, and the example's scene builder.</summary>
	public static class SceneManager
	{
		public static List<string> scenes = new List<string>();
		public static Action<string> build;
	}
}

namespace UnityEngine
{
	using UnityEngine.SceneManagement;

	/// <summary>The engine's loop, driven by the example: one Step is one frame.</summary>
	public static class Engine
	{
		public static float frameTime = 1f / 30;
		internal static Action frame;
		internal static List<(float at, Component target, string method)> invokes = new List<(float at, Component target, string method)>();
		internal static string pending;
		internal static AsyncOperation loading;
		internal static bool building;
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		public static void PressKey(string key) { Input.reported.Add(key); }

		/// <summary>Runs one frame; true when it ended with a scene load.</summary>
		public static bool Step()
		{
			Input.down = Input.reported;
			Input.reported = new HashSet<string>();
			// Each frame lasts exactly frameTime times timeScale, unlike Unity, where deltaTime
			// follows real time.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Component c in Live())
				if (!c.started && c.on) { c.started = true; Send(c, "Start"); }
			foreach (Component c in Live())
				if (c.started && c.on) Send(c, "Update");
			foreach (var call in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(call);
				if (call.target) Send(call.target, call.method);
			}
			if (frame != null) frame();
			foreach (Camera cam in Live().OfType<Camera>().ToList())
				foreach (Component c in cam.gameObject.components.ToArray())
					if (c.on) Send(c, "OnRenderImage", new RenderTexture(Screen.width, Screen.height), new RenderTexture(Screen.width, Screen.height));
			// An async load grows by half a frame time each frame, so it always takes about 60
			// frames, while Unity's depends on the real load.
			if (loading != null && (loading.progress = Math.Min(1f, loading.progress + frameTime / 2)) >= 1) { pending = loading.scene; loading = null; }
			if (pending == null) return false;
			string scene = pending;
			pending = null;
			List<GameObject> dead = GameObject.all.Where(g => !g.root.keep).ToList();
			foreach (GameObject g in dead) if (g.activeInHierarchy) g.Activated(false);
			// Old scene objects get OnDisable but no OnDestroy, which Unity also sends.
			foreach (GameObject g in dead) g.Kill();
			Application.loadedLevelName = scene;
			Application.loadedLevel = SceneManager.scenes.IndexOf(scene);
			building = true;
			SceneManager.build(scene);
			building = false;
			foreach (GameObject g in GameObject.all.ToList())
				if (g.activeInHierarchy) g.Activated(true, true);
			return true;
		}

		/// <summary>Ends every object and all engine state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject g in GameObject.all.ToList()) g.Kill();
			invokes.Clear();
			pending = null;
			loading = null;
			Input.reported.Clear();
			Input.down.Clear();
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
		}

		public static IEnumerable<GameObject> Objects { get { return GameObject.all; } }

		static List<Component> Live()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => c.awake).ToList();
		}

		/// <summary>Calls the message of that name, public or not, as the engine does; an exception is logged.</summary>
		internal static void Send(Component c, string name, params object[] args)
		{
			if (c.destroyed) return;
			string key = c.GetType().FullName + "." + name;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				messages[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}

	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		internal bool destroyed;
		string _name;
		public HideFlags hideFlags;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>Copies the object with its components' fields and its children; a prefab is kept inactive, its copy is active.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy is always made active, unlike Unity, whose copy keeps the original's active
			// state; components are shallow copies, so references to objects inside the original
			// are not remapped to the copy as Unity remaps them.
			GameObject copy = ((GameObject)original).Clone(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		public static void DestroyImmediate(Object o)
		{
			// A GameObject goes without OnDisable or OnDestroy and without its children, while
			// Unity destroys the children and sends both messages.
			if (o is GameObject g) g.Kill();
			else o.destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).root.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		internal GameObject root { get { return transform.parent is null ? this : transform.parent.gameObject.root; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> tree = Tree().ToList();
			bool[] was = tree.Select(g => g.activeInHierarchy).ToArray();
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (was[i] != tree[i].activeInHierarchy) tree[i].Activated(!was[i]);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal void Activated(bool on, bool onlyNew = false)
		{
			foreach (Component c in components.ToArray())
				if (on && !(onlyNew && c.awake)) c.Wake();
				else if (!on) c.Sleep();
		}

		internal void Kill()
		{
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			all.Remove(this);
		}

		internal GameObject Clone(bool root)
		{
			GameObject copy = new GameObject(root ? name + "(Clone)" : name) { tag = tag, active = !root && active };
			copy.transform.position = transform.position;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components) c.CopyTo(copy);
			foreach (Transform child in transform.children) child.gameObject.Clone(false).transform.parent = copy.transform;
			return copy;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			if (c is Transform t) transform = t;
			else components.Add(c);
			if (activeInHierarchy) c.Wake();
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : class { return Tree().SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal bool on { get { return !destroyed && gameObject.activeInHierarchy && (!(this is Behaviour b) || b.enabled); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		internal void Wake()
		{
			// While a scene is built no Awake or OnEnable is sent, unlike Unity, where
			// AddComponent on an active object wakes the component at once.
			if (Engine.building) return;
			if (!awake) { awake = true; Engine.Send(this, "Awake"); }
			if (on) Engine.Send(this, "OnEnable");
		}

		internal void Sleep()
		{
			if (awake && (!(this is Behaviour b) || b.enabled)) Engine.Send(this, "OnDisable");
		}

		internal void CopyTo(GameObject g)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			c.awake = c.started = false;
			g.components.Add(c);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				bool live = awake && gameObject.activeInHierarchy;
				if (live && !value) Sleep();
				_enabled = value;
				if (live && value) Engine.Send(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method after that many seconds of scaled game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent is not null) _parent.children.Remove(this);
				_parent = value;
				if (value is not null) value.children.Add(this);
			}
		}
	}

	public class RectTransform : Transform { }
	public class Camera : Behaviour { }
	public class Light : Behaviour { }

	/// <summary>Moves its object by its velocity each frame: the whole of the physics here.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		void Update() { transform.position = transform.position + velocity * Time.deltaTime; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			// Only a line is printed; Unity plays the clip from a temporary AudioSource at that
			// point.
			Console.WriteLine("sound: " + (clip ? clip.name : "none") + " at volume " + volume);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	/// <summary>Plays its clip over game time, calling the clip's events on the object's components.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		float time = -1, fired;

		public void Play() { time = 0; fired = -1; }

		void Update()
		{
			if (time < 0) return;
			time += Time.deltaTime;
			foreach (AnimationEvent e in clip.events.Where(e => e.time > fired && e.time <= time).ToList())
				foreach (Component c in gameObject.components.ToArray()) Engine.Send(c, e.functionName);
			fired = time;
			if (time >= clip.length) time = -1;
		}
	}

	public class Shader : Object
	{
		/// <summary>The shader assets are missing art: any name gives a blank placeholder.</summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetColor(string name, Color value) { values[name] = value; }
		public void SetVector(string name, Vector4 value) { values[name] = value; }
	}

	public class RenderTexture : Object
	{
		public int width, height;
		public RenderTexture(int width, int height) { this.width = width; this.height = height; }
	}

	public static class Graphics
	{
		/// <summary>
		/// Blit draws nothing, unlike Unity, which copies source into dest, through the material
		/// when one is given.
		/// </summary>
		public static void Blit(RenderTexture source, RenderTexture dest) { }
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
	}

	public static class SystemInfo { public static bool supportsImageEffects = true; }
	/// <summary>
	/// The screen size is fixed here, while Unity reports the real window.
	/// </summary>
	public static class Screen { public static int width = 960, height = 600; }
	public static class Time { public static float deltaTime, time, timeScale = 1f; }

	public static class Input
	{
		internal static HashSet<string> reported = new HashSet<string>(), down = new HashSet<string>();
		public static bool GetKeyDown(string name) { return down.Contains(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;
	}

	public static class Application
	{
		public static int loadedLevel = -1;
		public static string loadedLevelName;
		public static bool isPlaying = true;
		/// <summary>The page the game is embedded in: the setting PAGE_URL, or this machine.</summary>
		public static string absoluteURL = Environment.GetEnvironmentVariable("PAGE_URL") ?? "http://localhost/";

		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { Engine.pending = SceneManager.scenes[index]; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.loading = new AsyncOperation { scene = name }; }
		public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, while Unity keeps PlayerPrefs on disk
		/// between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float f ? f : 0f; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector4(Vector2 v) { return new Vector4(v.x, v.y, 0, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// Setting value neither clamps it to a range nor fires onValueChanged, as Unity's Slider
		/// does.
		/// </summary>
		public float value;
	}
}
