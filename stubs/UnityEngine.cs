// Stand-in for the Unity engine: it keeps the scene's objects, but draws nothing, runs no physics and plays no sound.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			foreach (Component c in original.components) {
				Component cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			return copy;
		}

		/// <summary>
		/// Removes a GameObject from the scene at once, while Unity waits until the end of the
		/// frame; a component passed here stays, though Unity would destroy it.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.scene.Remove(obj as GameObject); }

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject g in GameObject.scene.Where(g => g.activeSelf || includeInactive)) {
				if (g is T) found.Add(g as T);
				found.AddRange(g.components.OfType<T>());
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public bool activeSelf = true;
		public GameObject gameObject => this;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message that no component handles is silently skipped here, while Unity by
				// default reports an error.
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		Transform parent;
		List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value + parent.position * -1; }
		}

		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
		public Transform GetChild(int index) => children[index];
		public Transform Find(string n) => children.Find(c => c.gameObject.name == n);

		public void SetParent(Transform p) {
			parent = p;
			// The old parent keeps this transform in its children, unlike Unity, which moves it to
			// the new parent.
			p.children.Add(this);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion { public static Quaternion identity; }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class Collider2D : Component { }
	public class Collision2D { public GameObject gameObject; }
	public class Material { public Vector2 mainTextureOffset; }
	public class Renderer : Component { public Material material = new Material(); }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Sprite : Object { }

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>
	/// Plain fields set by the calling code; in Unity, time and deltaTime are read-only and
	/// advanced by the engine.
	/// </summary>
	public static class Time { public static float time, deltaTime, timeScale = 1; }

	public enum KeyCode { Q }

	public static class Input
	{
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Mathf { public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max); }

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug { public static void Log(object message) { System.Console.WriteLine(message); } }
}
