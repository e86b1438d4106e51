/*
 * Base class for the engine tests: its constructor puts the static game flags back to their
 * starting values, and its helpers build tagged, positioned objects, physics bodies, clickable
 * icons, prefabs and scenes through Host. Since every test shares these statics, test
 * parallelization is turned off for the assembly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine; the helpers build objects as a scene file holds them.</summary>
public abstract class Scene
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this reset runs before every test.
	/// </summary>
	protected Scene()
	{
		Host.Reset();
		Pause.Paused = false;
		Music.SoundOn = Music.MusicOn = true;
		WinOrLose.WinLose = WinOrLose.ForceLose = false;
		WinOrLose.distroedItemStatic = 0;
		DragTransform.movingObjectCount = DragTransform.DragedObjectCount = 0;
	}

	/// <summary>
	/// Objects always sit at z 0.
	/// </summary>
	protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Returns the new component, not its GameObject.
	/// </summary>
	protected static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
	{
		return Make(name, x, y, tag).AddComponent<T>();
	}

	/// <summary>A body with a 1×1 box collider.</summary>
	protected static GameObject Body(string name, float x, float y, string tag, float vx = 0)
	{
		var g = Make(name, x, y, tag);
		// Only horizontal velocity can be given, and with vx left at 0 the body starts at rest.
		g.AddComponent<Rigidbody2D>().velocity = new Vector2(vx, 0);
		g.AddComponent<BoxCollider2D>();
		return g;
	}

	/// <summary>A clickable icon with its sprite, sound and script.</summary>
	protected static T Button<T>(string name, float x = 0, float y = 0) where T : Component, new()
	{
		var b = Body(name, x, y, "Untagged");
		b.AddComponent<Renderer>();
		b.AddComponent<AudioSource>().clip = new AudioClip { name = "Click" };
		return b.AddComponent<T>();
	}

	protected static GameObject Prefab(string name, string tag = "Untagged")
	{
		// Takes its object from Host.Prefab, then adds the same physics parts that Body adds.
		var p = Host.Prefab(name);
		p.tag = tag;
		p.AddComponent<Rigidbody2D>();
		p.AddComponent<BoxCollider2D>();
		return p;
	}

	protected static bool Exists(string name) { return GameObject.Find(name) != null; }

	protected static bool Shows(string text) { return Host.Texts().Contains(text); }

	/// <summary>
	/// Counts by name over Host.Objects, so duplicates with the same name show up.
	/// </summary>
	protected static int Count(string name) { return Host.Objects.Count(g => g.name == name); }

	protected static void Load(string name, System.Action build)
	{
		// The builder is registered before the load so that Host.Load can find it.
		Host.Scene(name, build);
		Host.Load(name);
	}

	/// <summary>What the engine's devices wrote while the action ran.</summary>
	protected static string Output(System.Action act)
	{
		var writer = new StringWriter();
		TextWriter before = System.Console.Out;
		System.Console.SetOut(writer);
		// The finally block restores the console even if the action throws, so later output is not
		// captured by a dead writer.
		try { act(); }
		finally { System.Console.SetOut(before); }
		return writer.ToString();
	}
}
