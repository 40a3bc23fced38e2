// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts,
// the example and the tests call. What a player would see or hear is printed, one line each.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only null tests false; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		/// <summary>
		/// Finds hidden objects too, unlike Unity, whose GameObject.Find returns only active ones.
		/// </summary>
		public static GameObject Find (string name) { return all.Find (o => o.name == name); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance (type);
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type type) { return components.Find (type.IsInstanceOfType); }
		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable is sent to the components.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			Console.WriteLine (name + (value ? " shown" : " hidden"));
		}
		// Calls the named method, private or not, on each component that has it.
		public void SendMessage (string methodName) {
			foreach (var component in components) {
				var method = component.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				// A message no component has is dropped silently, unlike Unity, which logs an
				// error by default.
				method?.Invoke (component, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		// Runs the routine to its end at once, stepping into a nested routine.
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) {
				if (routine.Current is IEnumerator nested) {
					StartCoroutine (nested);
				}
			}
		}
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Transform parent;

		public void Rotate (float x, float y, float z) {
			eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
		}
		public Transform FindChild (string name) { return GameObject.all.Find (o => o.transform.parent == this && o.name == name)?.transform; }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) {}
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static List<Touch> touches = new List<Touch> ();
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches [index]; }
	}

	public class Camera {
		public static Camera main = new Camera ();

		// Screen and world points are the same here.
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public static class Time {
		public static float timeScale = 1f;
		// One frame of 1/60 s, scaled as the engine scales it.
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public class WaitForSeconds {
		/// <summary>
		/// The delay is ignored, unlike Unity, where yielding this pauses the coroutine for that
		/// many scaled seconds.
		/// </summary>
		public WaitForSeconds (float seconds) {}
	}

	// Kept in memory; a missing key reads 0 or "".
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) { return prefs.GetValueOrDefault (key) as int? ?? 0; }
		public static string GetString (string key) { return prefs.GetValueOrDefault (key) as string ?? ""; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.GetValueOrDefault (name); }
	}

	public class AudioSource : Component {
		public bool mute;

		public void Play () {
			if (!mute) {
				Console.WriteLine (name + " plays");
			}
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public class Texture2D : Object {
		public int width, height;
	}

	public class Sprite : Object {
		public Texture2D texture;

		/// <summary>
		/// The rect and pivot are ignored; Unity cuts the sprite from that area of the texture.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	// A blocking HTTP GET of the address.
	public class WWW {
		static HttpClient client = new HttpClient ();
		byte[] bytes;
		public string error, text;

		public WWW (string url) {
			try {
				bytes = client.GetByteArrayAsync (url).Result;
				text = Encoding.UTF8.GetString (bytes);
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
		// A PNG's header holds its width and height, big-endian, at bytes 16 and 20.
		public Texture2D texture {
			get { return new Texture2D { width = BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (16)), height = BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (20)) }; }
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			Action calls;

			public void AddListener (Action call) { calls += call; }
			public void Invoke () { calls?.Invoke (); }
		}
	}

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) { Console.WriteLine ("LoadScene " + sceneName); }
	}
}
