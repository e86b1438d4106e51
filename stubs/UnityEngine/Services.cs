// Stand-in for the Unity engine: time, input, screen and camera, scenes, saved preferences, resources,
// and the devices (sound, particles, drawing, links, log), each of which writes one plain line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal const float step = .02f;
		internal static float now;
		public static float timeScale = 1;
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class Input
	{
		internal static Vector3 world;
		internal static bool pressed;
		public static Vector3 mousePosition
		{
			get { Vector3 p = Camera.main == null ? world : Camera.main.WorldToScreenPoint(world); return new Vector3(p.x, p.y, 0); }
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	/// <summary>A plain orthographic mapping between the world and the screen's pixels.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		float? fixedAspect;
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

		public static Camera main
		{
			get
			{
				List<Camera> all = Host.All<Camera>();
				return all.FirstOrDefault(c => c.tag == "MainCamera") ?? all.FirstOrDefault();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (orthographicSize * aspect) * Screen.width / 2 + Screen.width / 2f,
				(p.y - c.y) / orthographicSize * Screen.height / 2 + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / (Screen.width / 2f) * orthographicSize * aspect + c.x,
				(p.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize + c.y, p.z + c.z);
		}
	}

	public static class Application
	{
		internal static string requested;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get { return requested != null; } }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { requested = name; }
		public static void LoadLevel(int index) { requested = Host.SceneName(index); }
		public static void OpenURL(string url) { System.Console.WriteLine("open url: " + url); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T missing) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : missing; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		/// <summary>The prefab the host registered; where none was, a blank placeholder (missing art).</summary>
		public static Object Load(string path)
		{
			if (!prefabs.ContainsKey(path)) prefabs[path] = Host.Prefab(path);
			return prefabs[path];
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		void Say(string what, AudioClip sound) { System.Console.WriteLine("sound: " + what + " " + (sound == null ? "nothing" : sound.name) + " on " + name); }
		public void Play() { isPlaying = true; Say("play", clip); }
		public void Pause() { isPlaying = false; Say("pause", clip); }
		public void Stop() { isPlaying = false; Say("stop", clip); }
		public void PlayOneShot(AudioClip sound, float volumeScale = 1) { Say("one shot at " + volumeScale, sound); }
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	/// <summary>Plays from the moment it is made for its duration.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float startTime;
		internal override void Added() { startTime = Time.now; }
		public bool isPlaying { get { return Time.now < startTime + duration; } }
	}

	public class Texture : Object { }

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			System.Console.WriteLine("gui: draw " + (image == null ? "nothing" : image.name) + " at " + position.x + "," + position.y + " size " + position.width + "x" + position.height);
		}
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { System.Console.WriteLine("gizmo: line " + from + " to " + to); }
	}

	public static class Debug
	{
		public static void LogError(object message, Object context) { System.Console.Error.WriteLine("error: " + message); }
	}
}
