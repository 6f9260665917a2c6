// A plain stand-in for the Unity engine: only the members that src/ calls, with the plain
// behaviour that lets the scripts run. example/Play.cs does the engine's part with the statics
// marked "engine".
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Takes only GameObjects and throws InvalidCastException for anything else, while Unity's
		/// Instantiate copies any Object.
		/// </summary>
		public static Object Instantiate(Object original){
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// A copy of a prefab with a copy of each of its components, put into the running scene
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject o = (GameObject)original, copy = new GameObject(o.name + "(Clone)");
			copy.tag = o.tag;
			copy.components.Clear();
			foreach (Component c in o.components){
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.scene.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>(); // engine: the running scene
		public List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name){
			this.name = name;
			AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type type){
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool CompareTag(string tag){ return this.tag == tag; }
		/// <summary>
		/// Sets only this object's flag; Unity's SetActiveRecursively also sets every child.
		/// </summary>
		public void SetActiveRecursively(bool state){ active = state; }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components){
				if (c is T) return (T)c;
			}
			return null;
		}

		// Objects have no children here
		public T GetComponentInChildren<T>() where T : Component { return GetComponent<T>(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public bool started; // engine

		// engine: calls a script's message by name, as Unity does
		public void Call(string method, params object[] args){
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Translate(Vector3 translation){ position = position + translation; }
		/// <summary>
		/// Adds to the stored Euler angles with no wrapping, so they can leave 0..360, whereas
		/// Unity's eulerAngles always reads back within 0..360.
		/// </summary>
		public void Rotate(Vector3 axis, float angle){ rotation = Quaternion.Euler(rotation.eulerAngles + axis * angle); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b){
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	// Keeps the Euler angles
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler){ return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) {}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p){ return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public enum KeyCode { Return, KeypadEnter, Escape, F }

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(); // engine
		public static HashSet<KeyCode> down = new HashSet<KeyCode>(); // engine: pressed this frame
		public static bool GetKey(KeyCode key){ return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyDown(KeyCode key){ return down.Contains(key); }
	}

	public static class Application {
		public static string level; // engine: loaded at the end of the frame
		public static bool quit; // engine
		public static void LoadLevel(string name){ level = name; }
		public static void Quit(){ quit = true; }
	}

	public static class Screen {
		public static bool showCursor = true;
		/// <summary>
		/// A fixed 1024 by 768, where Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random();
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max){ return min + (float)random.NextDouble() * (max - min); }
	}

	public static class RenderSettings {
		public static float fogDensity;
	}

	public static class Resources {
		// A Texture named after the path when Resources/PATH.png ships beside the program
		public static Object Load(string path){
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Texture { name = path };
		}
	}

	public static class GUI {
		public static GUISkin skin;
		public static bool click; // engine: the mouse is clicked this frame
		public static bool Button(Rect position, string text){ return click && position.Contains(Event.current.mousePosition); }
	}

	public class Event {
		public static Event current = new Event();
		public Vector2 mousePosition; // from the top left
	}

	public class GUISkin : Object {}
	public class Texture : Object {}
	public class AudioClip : Object {}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Material material = new Material();
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(1, 1, 1);
	}

	public class Collider : Component {}

	public class CharacterController : Collider {
		public float slopeLimit;
	}

	public class Camera : Behaviour {}

	public class Skybox : Behaviour {
		public Material material;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Only sets the flag, which then stays true; Unity plays the clip and isPlaying turns
		/// false when a non-looping clip ends.
		/// </summary>
		public void Play(){ isPlaying = true; }
	}
}
