// A plain stand-in for the Unity engine and the phone, run by a host; it prints what a device does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine {
	public static class Engine {
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			var scripts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var m in scripts.Where(m => !m.started)) { m.started = true; m.Call("Start"); }
			foreach (var m in scripts) m.Call("FixedUpdate");
			foreach (var m in scripts) m.Call("Update");
			foreach (var m in scripts) m.Step();
		}
	}
	public class Object {
		public string name;
		/// <summary>
		/// Unlike Unity, which copies the original with all its components, this stub makes an
		/// empty GameObject named with "(Clone)", sets its position and ignores the rotation.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { var g = new GameObject(original.name + "(Clone)"); g.transform.position = position; return (T)(Object)g; }
		/// <summary>
		/// This removes a GameObject from the list at once and does nothing for a component, while
		/// Unity destroys either after the current update loop.
		/// </summary>
		public static void Destroy (Object o) => GameObject.all.Remove(o as GameObject);
	}
	public class Component : Object { public GameObject gameObject; public Transform transform => gameObject.transform; public T GetComponent<T> () => gameObject.GetComponent<T>(); }
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {
		internal bool started;
		List<IEnumerator> routines = new();
		public void StartCoroutine (IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
		internal void Step () {
			foreach (var r in routines.ToArray())
				if (!(r.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 1e-4f) && !r.MoveNext()) routines.Remove(r);
		}
		internal void Call (string method, params object[] args) => GetType().GetMethod(method, Instance | Public | NonPublic)?.Invoke(this, args);
	}
	public class GameObject : Object {
		public static List<GameObject> all = new();
		public List<Component> components = new();
		public string tag = "";
		public Transform transform;
		public GameObject (string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		public bool activeInHierarchy { get; private set; } = true;
		public void SetActive (bool value) => activeInHierarchy = value;
		public bool CompareTag (string t) => tag == t;
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T> () where T : Component, new() { var c = new T { gameObject = this, name = name }; components.Add(c); return c; }
		public static GameObject FindGameObjectWithTag (string t) => all.Find(g => g.activeInHierarchy && g.tag == t);
		public void SendMessage (string method, object value) { foreach (var m in components.OfType<MonoBehaviour>()) m.Call(method, value); }
	}
	/// <summary>
	/// Rotate has an empty body here, so nothing turns, unlike Unity.
	/// </summary>
	public class Transform : Component { public Vector3 position; public Quaternion rotation; public void Rotate (Vector3 eulers) { } }
	public enum ForceMode { Impulse }
	/// <summary>
	/// AddRelativeForce only records the last force given, replacing any earlier one and moving
	/// nothing, while Unity adds the force to the body in its local frame.
	/// </summary>
	public class Rigidbody : Component { public bool useGravity, isKinematic; public Vector3 impulse; public void AddRelativeForce (float x, float y, float z, ForceMode mode) => impulse = new Vector3(x, y, z); }
	public class Collider : Component { }
	public class AudioSource : Behaviour { public void Play () => Console.WriteLine("sound " + name); }
	public class Material { public Texture mainTexture; }
	public class MeshRenderer : Component { public Material material = new(); }
	public class Texture : Object { }
	public struct WebCamDevice { public string name; public bool isFrontFacing; }
	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices = { };
		public WebCamTexture (string deviceName, int width, int height, int fps) => name = $"\"{deviceName}\" {width}x{height} {fps}fps";
		public void Play () => name += " playing"; public void Stop () { }
		public override string ToString () => name;
	}
	public static class Screen { public static int width = 1080, height = 1920; }
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) => (this.x, this.y) = (x, y);
		public static Vector2 zero => new Vector2();
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x}, {y}, {z})";
	}
	public struct Quaternion { public static Quaternion identity; }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public struct Touch { public Vector2 position; public TouchPhase phase; }
	public enum KeyCode { None, Escape }
	public static class Input {
		public static Touch[] touches = { };
		public static string buttonDown;
		public static KeyCode keyHeld;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		public static bool GetButtonDown (string button) => button == buttonDown;
		public static bool GetKey (KeyCode key) => key == keyHeld;
	}
	public static class Time { public static float deltaTime; }
	public static class Random {
		static System.Random random = new();
		public static void InitState (int seed) => random = new System.Random(seed);
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range (int min, int max) => random.Next(min, max);
	}
	public static class Mathf { public static float Abs (float f) => Math.Abs(f); public static float Max (float a, float b) => Math.Max(a, b); }
	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for the run, while Unity keeps them on disk between
		/// sessions.
		/// </summary>
		static Dictionary<string, object> values = new();
		public static int GetInt (string key, int defaultValue = 0) => (int)values.GetValueOrDefault(key, defaultValue);
		public static float GetFloat (string key, float defaultValue = 0) => (float)values.GetValueOrDefault(key, defaultValue);
		public static string GetString (string key, string defaultValue = "") => (string)values.GetValueOrDefault(key, defaultValue);
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
		public static void SetString (string key, string value) => values[key] = value;
		public static void DeleteAll () => values.Clear();
	}
	public class WaitForSeconds { public float seconds; public WaitForSeconds (float seconds) => this.seconds = seconds; }
	public static class Application {
		public static bool isPlaying = true;
		/// <summary>
		/// Quit prints and clears isPlaying instead of closing the app as Unity does.
		/// </summary>
		public static void Quit () { Console.WriteLine("quit"); isPlaying = false; }
		public static void OpenURL (string url) => Console.WriteLine("open " + url);
	}
	public class AndroidJavaObject {
		protected string className;
		public AndroidJavaObject (string className) => this.className = className;
		public void Call (string method, params object[] args) => Console.WriteLine($"{className}.{method}({string.Join(", ", args)})");
		public T Call<T> (string method, params object[] args) { Call(method, args); return (T)(object)this; }
		public T GetStatic<T> (string field) => (T)(typeof(T) == typeof(string) ? className + "." + field : (object)new AndroidJavaObject(className + "." + field));
		public override string ToString () => className;
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass (string className) : base(className) { } }
}
namespace UnityEngine.UI { public class Text : Behaviour { } }
namespace UnityEngine.SocialPlatforms { public interface ISocialPlatform { } }
