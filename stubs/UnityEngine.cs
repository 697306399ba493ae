// A plain stand-in for the Unity engine and the Android device: only what src/ and example/ call.
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}
	public struct Quaternion { }
	public enum ForceMode { Impulse }

	public class Object {
		bool destroyed;
		// A destroyed object equals null.
		public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : (object) a == b;
		public static bool operator != (Object a, Object b) => !(a == b);
		public static void Destroy (Object obj) { obj?.destroyed = true; }
		/// <summary>
		/// The rotation argument is ignored here, while Unity applies it to the clone.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			foreach (Component c in original.components) {
				clone.Add ((Component) c.MemberwiseClone ());
			}
			return clone;
		}
	}

	public class GameObject : Object {
		static List<GameObject> all = new ();
		public string name;
		public Transform transform = new ();
		internal List<Component> components = new ();
		public GameObject (string name) { this.name = name; all.Add (this); }
		internal T Add<T> (T c) where T : Component { c.gameObject = this; components.Add (c); return c; }
		public T AddComponent<T> () where T : Component, new () => Add (new T ());
		public T GetComponent<T> () where T : Component => components.Find (c => c is T) as T;
		public static GameObject Find (string name) => all.Find (g => g.name == name && g != null);
		public void SendMessage (string methodName) {
			foreach (Component c in components) {
				// A message no component answers is dropped silently, while Unity by default logs
				// an error when it finds no receiver.
				c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}
	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			// The delayed call runs on a new thread, while Unity runs it on the main thread during
			// the frame loop.
			new Thread (() => { Thread.Sleep ((int) (time * 1000)); gameObject.SendMessage (methodName); }).Start ();
		}
	}
	public class Transform { public Vector3 position; public Quaternion rotation; }
	public class Renderer : Component { public bool enabled = true; }
	public class GUIText : Component { public string text; }
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce (Vector3 force, ForceMode mode) { velocity += force; }
	}
	public class AudioClip : Object { }
	public class AudioSource : Component {
		public void Play () { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
	}

	/// <summary>
	/// Gravity starts at zero here, while Unity's default is (0, -9.81, 0).
	/// </summary>
	public static class Physics { public static Vector3 gravity; }
	public static class Input {
		public static HashSet<string> held = new ();
		public static bool GetButton (string buttonName) => held.Contains (buttonName);
	}
	public static class Debug { public static void Log (object message) { System.Console.WriteLine (message); } }
	public static class Application {
		public static bool isPlaying = true;
		public static void Quit () { isPlaying = false; }
	}

	public class AndroidJavaObject {
		protected string className;
		public AndroidJavaObject (string className) { this.className = className; }
		public void Call (string methodName, params object[] args) { Debug.Log (className + "." + methodName + " " + string.Join (" ", args)); }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
		public T GetStatic<T> (string fieldName) => (T) (object) new AndroidJavaObject (className + "." + fieldName);
	}
}

namespace UnityEngine.UI {
	public class Text { public string text; }
}
