// A stand-in for the Unity engine, which can't run here: only the members that the game's scripts and
// the example host call. What the engine would show a player is printed as one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// This stub gives only the name; Unity's Object.ToString adds the type in parentheses
		/// after it.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity's Instantiate copies the original with its components and children; this stub
			// makes an empty object with only the (Clone) name, position and rotation.
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The live objects of the loaded scene.
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Component AddComponent(Type type)
		{
			// Unity calls a new component's Awake at once when its object is active; this stub
			// calls nothing.
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name); }

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws;
		/// FindGameObjectsWithTag below likewise gives an empty array.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		public Transform parent;

		public Vector3 position
		{
			// Unity also applies the parent's rotation and scale; this stub only adds positions.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform Find(string name)
		{
			var child = GameObject.all.FirstOrDefault(g => g.transform.parent == this && g.name == name);
			return child == null ? null : child.transform;
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { public Vector2 size; }
	public class Renderer : Component { public bool enabled = true; }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Rigidbody2D : Component { public bool isKinematic; }
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion { }
	public struct Touch { }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", x, y, width, height); }
	}

	public enum KeyCode { None, D, P }

	public static class Input
	{
		// The key that goes down this frame, set by the host.
		public static KeyCode keyDown;

		/// <summary>
		/// Only one key can be down per frame here, while Unity reports each key pressed that
		/// frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Time { public static float time, deltaTime; }
	public static class Screen { public static int width, height; }

	public static class Random
	{
		static System.Random source = new System.Random();

		public static int Range(int min, int max) { return source.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform;
		// The level asked for this frame; the host loads it at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel(string name) { Console.WriteLine("Load level: " + name); levelToLoad = name; }

		public static void CaptureScreenshot(string fileName) { Console.WriteLine("Screenshot: " + fileName); }

		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class GUIStyleState { public Texture2D background; }

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState(), hover = new GUIStyleState();
	}

	public class GUISkin : Object { public GUIStyle box = new GUIStyle(), textArea = new GUIStyle(); }

	public static class GUI
	{
		public static GUISkin skin;
		// The frame's click, set by the host for the pass that handles it; what is drawn is kept for the host.
		public static Vector2? click;
		public static List<string> drawn = new List<string>();

		public static void Box(Rect position, string text) { drawn.Add("Box " + skin.box.normal.background); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add("Button " + skin + " " + position);
			return click.HasValue && position.Contains(click.Value);
		}

		public static string TextArea(Rect position, string text, int maxLength)
		{
			drawn.Add("TextArea " + text.Replace("\n", " "));
			return text;
		}
	}

	public static class Social { public static SocialPlatforms.ISocialPlatform Active; }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }

	public enum TimeScope { Today, Week, AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope)
		{
			Console.WriteLine("Game Center leaderboard: " + leaderboardID + " " + timeScope);
		}
	}
}
