// Stand-in for the Unity engine: the host's part. It holds the scene builders, loads scenes, runs the
// frames in Unity's order, and passes on the mouse, the application's pause and the gizmo drawing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;
		static Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();
		static Dictionary<string, int> indices = new Dictionary<string, int>();
		static GameObject pressedObject;
		static bool released;

		/// <summary>The active objects of the scene.</summary>
		public static List<GameObject> Objects { get { return objects.Where(g => g.Live).ToList(); } }

		/// <summary>The components of that type on the scene's active objects.</summary>
		internal static List<T> All<T>() { return Objects.SelectMany(g => g.components.OfType<T>()).ToList(); }

		/// <summary>The texts that the scene's TextMeshes show.</summary>
		public static List<string> Texts() { return All<TextMesh>().Select(t => t.text).ToList(); }

		/// <summary>Sets the builder of a scene; a level is named by its build index, other names get the index given here.</summary>
		public static void Scene(string name, System.Action build, int index = -1)
		{
			builders[name] = build;
			if (index >= 0) indices[name] = index;
		}

		internal static string SceneName(int index) { return indices.FirstOrDefault(p => p.Value == index).Key ?? index.ToString(); }

		/// <summary>Loads the first scene at once.</summary>
		public static void Load(string name)
		{
			Application.LoadLevel(name);
			LoadRequested();
		}

		/// <summary>An object made outside the scene, as a prefab or an asset is.</summary>
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name) { prefab = true };
			objects.Remove(g);
			return g;
		}

		public static void Resource(string path, GameObject prefab) { Resources.prefabs[path] = prefab; }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void Seconds(float seconds) { Frames((int)System.Math.Ceiling(seconds / Time.step)); }

		public static void Press(Vector3 world)
		{
			Input.world = world;
			Input.pressed = true;
		}

		public static void Move(Vector3 world) { Input.world = world; }

		public static void Release() { released = true; }

		public static void Click(GameObject target)
		{
			Press(target.transform.position);
			Frames(1);
			Release();
			Frames(1);
		}

		public static void Pause(bool paused) { Send("OnApplicationPause", paused); }

		public static void DrawGizmos() { Send("OnDrawGizmos"); }

		/// <summary>Empties the engine: no objects, scenes, saved values or resources; time and screen as at launch.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			builders.Clear();
			indices.Clear();
			pressedObject = null;
			released = Input.pressed = false;
			Physics2D.Reset();
			PlayerPrefs.DeleteAll();
			Resources.prefabs.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			Screen.SetResolution(1280, 720, false);
			Application.requested = null;
		}

		static Host() { Reset(); }

		internal static void Added(Component c)
		{
			c.Added();
			if (c is MonoBehaviour && !c.gameObject.prefab) ((MonoBehaviour)c).Call("Awake", null);
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject.Live; }


		static void Send(string message, object argument = null)
		{
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (Alive(b)) b.Call(message, argument);
		}

		static void Frame()
		{
			frameCount++;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (!b.started && Alive(b))
				{
					b.started = true;
					b.Call("Start", null);
				}
			Send("FixedUpdate");
			Physics2D.Step();
			if (Input.pressed)
			{
				Collider2D hit = Physics2D.Raycast(Input.world, Vector2.zero).collider;
				pressedObject = hit == null ? null : hit.gameObject;
				if (pressedObject != null) pressedObject.Send("OnMouseDown");
			}
			if (released && pressedObject != null && pressedObject.Live) pressedObject.Send("OnMouseUp");
			if (released) pressedObject = null;
			released = false;
			Send("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!Alive(c.owner) || c.Due && !c.Resume()) coroutines.Remove(c);
			Send("OnGUI");
			Input.pressed = false;
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (Application.requested != null) LoadRequested();
		}

		static void LoadRequested()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.persistent).ToList()) DestroyNow(g);
			string name = Application.requested;
			Application.requested = null;
			int index;
			Application.loadedLevelName = name;
			Application.loadedLevel = indices.TryGetValue(name, out index) || int.TryParse(name, out index) ? index : 0;
			System.Action build;
			if (builders.TryGetValue(name, out build)) build();
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			var g = (GameObject)o;
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			g.transform.AttachTo(null);
			foreach (Component part in g.components) part.destroyed = true;
			objects.Remove(g);
		}
	}
}
