// Stand-in for the Unity engine's scripting API (the engine is not rebuilt here): only the members
// that the game's scripts, the other stand-ins and the example host call. Engine.Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only a null reference tests false here; in Unity an object that has been destroyed also
		/// tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Only a component is removed here, and at once; a GameObject passed in stays. Unity
		/// destroys GameObjects too, and waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o) {
			if(o is Component c) c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		bool active = true;
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		/// <summary>
		/// Inactive objects are found too here, unlike Unity, whose Find returns only active ones.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}
		public GUITexture guiTexture { get { return components.OfType<GUITexture>().FirstOrDefault(); } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active; } }
		public void SetActive(bool value) { active = value; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		readonly List<IEnumerator> routines = new List<IEnumerator>();
		bool started;
		public void StartCoroutine(IEnumerator routine) {
			if(routine.MoveNext()) routines.Add(routine);
		}
		internal void Call(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
		internal void Run(string phase) {
			if(phase == "Start"){
				if(started) return;
				started = true;
			}else if(!started) return;
			if(phase != "Resume"){
				Call(phase);
				return;
			}
			foreach(IEnumerator routine in routines.ToArray()){
				if(routine.Current is WaitForSeconds wait && Time.time < wait.until) continue;
				if(!routine.MoveNext()) routines.Remove(routine);
			}
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Texture : Object {
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2();
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Matrix4x4 {
	}

	public static class GUI {
		public static Matrix4x4 matrix;
	}

	public class HideInInspector : Attribute {
	}

	public class WaitForSeconds {
		internal readonly float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public static class Screen {
		public static int width = 1280, height = 480;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down;
		/// <summary>
		/// Only button 0 can read as down here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public static class Time {
		public static float deltaTime;
		internal static float time;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for the life of the process, unlike Unity, which
		/// writes them to disk.
		/// </summary>
		public static readonly Dictionary<string, int> saved = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return saved.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { saved[key] = value; }
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) {
			Engine.objects.Clear();
			Engine.loads++;
			loadedLevelName = name;
			Engine.build?.Invoke(name);
		}
		// A standalone player holds every level, so each one is ready at once.
		public static float GetStreamProgressForLevel(string name) { return 1; }
	}

	/// <summary>
	/// The stand-in's own part: the loaded scene's objects, the host's scene builder, and the frame.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		internal static int loads;

		/// <summary>
		/// Start once before the first Update, then Update, the coroutines whose wait is over and
		/// OnGUI, on the enabled behaviours of active objects; a scene load ends the frame.
		/// </summary>
		public static void Frame(float step) {
			Time.deltaTime = step;
			Time.time += step;
			int level = loads;
			foreach(string phase in new[]{"Start", "Update", "Resume", "OnGUI"}){
				foreach(GameObject o in objects.ToArray()){
					foreach(Component c in o.components.ToArray()){
						if(loads == level && o.activeInHierarchy && c is MonoBehaviour b && b.enabled && o.components.Contains(c)) b.Run(phase);
					}
				}
			}
		}

		public static void Tap(Vector3 at, float step) {
			Input.mousePosition = at;
			Input.down = true;
			Frame(step);
			Input.down = false;
		}
	}
}
