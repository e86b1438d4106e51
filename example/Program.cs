// The host's part for one drag-mode level, as Unity would play it: build scene "1" as its scene file
// holds it, drag each shape off its red tile with the mouse, run frames until the level ends, and
// print what the game put up.
using System.Linq;
using UnityEngine;

static class Program
{
	static GameObject Make(string name, string tag, float x, float y, Transform parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent;
		return g;
	}

	static TextMesh Text(string name, float x, float y)
	{
		return Make(name, "Untagged", x, y).AddComponent<TextMesh>();
	}

	static void BuildLevel()
	{
		Make("Main Camera", "MainCamera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

		var endText = Host.Prefab("EndText").AddComponent<TextMesh>();
		var winOrLose = Make("WinOrLose", "Untagged", 0, 0).AddComponent<WinOrLose>();
		winOrLose.endleveltext = endText;
		winOrLose.ObjectToSpawn = new[] { "Restart", "Home", "NextLevel", "LevelScreen" }.Select(Host.Prefab).ToArray();
		winOrLose.Spawner = Make("EndAnchor", "Untagged", 0, 3);

		foreach (float x in new[] { -3f, 3f })
		{
			var tile = Make("Tile", "Ground", x, 0, winOrLose.transform);
			tile.AddComponent<Renderer>();
			tile.AddComponent<BoxCollider2D>();
			tile.AddComponent<CollideWithGround>();

			var shape = Make("Box", "Shape", x, .95f);
			shape.AddComponent<Rigidbody2D>();
			shape.AddComponent<BoxCollider2D>();
			shape.AddComponent<DragTransform>();
		}

		var timer = Make("Timer", "Untagged", 0, 4).AddComponent<Timer>();
		timer.playType = Timer.PlayMood.drag;
		timer.timeOrDrag = 5;
		timer.timeRequToComplete = 20;
		timer.DragRequToComplete = 2;
		timer.timer = Text("TimerText", -6, 4);
		timer.Score = Text("ScoreText", 6, 4);

		Make("Drag", "Untagged", 0, 0).AddComponent<Drag>();
		Make("ChickSleep", "Untagged", 0, 0).AddComponent<ChickSleep>();
	}

	static void Main()
	{
		Host.Scene("1", BuildLevel);
		Host.Load("1");
		Host.Seconds(1);
		System.Console.WriteLine("texts at the start: " + string.Join(" | ", Host.Texts()));

		foreach (GameObject shape in GameObject.FindGameObjectsWithTag("Shape"))
		{
			Host.Press(shape.transform.position);
			Host.Frames(2);
			Host.Move(new Vector3(0, shape.transform.position.y, 0));
			Host.Seconds(.5f);
			Host.Release();
			Host.Frames(2);
		}

		for (int frame = 0; frame < 1000 && !Host.Texts().Contains("You Win!") && !Host.Texts().Contains("Try Again!!"); frame++)
			Host.Frames(1);
		Host.Frames(1);

		System.Console.WriteLine("texts at the end: " + string.Join(" | ", Host.Texts()));
		System.Console.WriteLine("drags: " + Drag.DragCounter);
		System.Console.WriteLine("coins: " + PlayerPrefs.GetInt("Coins"));
		System.Console.WriteLine("level2 unlocked: " + PlayerPrefs.HasKey("level2"));
		System.Console.WriteLine("end buttons: " + string.Join(", ", Host.Objects.Select(g => g.name).Where(n => n.EndsWith("(Clone)") && !n.StartsWith("EndText"))));
	}
}
