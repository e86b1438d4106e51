/*
 * Plays whole levels of each Timer.PlayMood and checks the end text, the saved PlayerPrefs and the
 * end buttons. Level loads a scene whose callback builds WinOrLose with ground tiles as its
 * children, draggable shapes resting on them, a Timer and the static managers, and an optional
 * callback adds objects for the mode inside the same load. Tests then drive input through DragBy
 * or set velocities directly, and RunUntilEnd steps until either end text appears. Static flags
 * and scores such as WinOrLose.WinLose, Drag.DragCounter and Timer.LevelScore are read afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level modes: how each is won and lost, and what a win saves.</summary>
public class Levels : Scene
{
	/// <summary>
	/// Set by Level inside the load callback, so it stays null until that load has run; tests read
	/// it afterwards, as in the clock bonus check.
	/// </summary>
	Timer timer;

	/// <summary>Level "1": ground tiles under WinOrLose, a draggable shape resting at each x of shapes, a Timer in the mode.</summary>
	void Level(Timer.PlayMood mode, int budget, float[] tiles, float[] shapes, System.Action more = null, string scene = "1")
	{
		Load(scene, () =>
		{
			Add<Camera>("Main Camera", tag: "MainCamera");
			var end = Add<WinOrLose>("WinOrLose");
			end.endleveltext = Host.Prefab("EndText").AddComponent<TextMesh>();
			// The four end buttons, in this order. A win is expected to show NextLevel(Clone) and
			// LevelScreen(Clone), and a loss no LevelScreen(Clone).
			end.ObjectToSpawn = new[] { "Restart", "Home", "NextLevel", "LevelScreen" }.Select(Host.Prefab).ToArray();
			end.Spawner = Make("Anchor", 0, 3);
			foreach (float x in tiles)
			{
				var tile = Make("Tile", x, 0, "Ground");
				// Tiles are children of WinOrLose, and each gets a Renderer so that Red can read
				// the colour CollideWithGround gives it.
				tile.transform.parent = end.transform;
				tile.AddComponent<Renderer>();
				tile.AddComponent<BoxCollider2D>();
				tile.AddComponent<CollideWithGround>();
			}
			// Shapes start at y 0.95 above the tile row at y 0, so a shape at a tile's x rests on
			// it and turns it red.
			foreach (float x in shapes) Body("Box", x, .95f, "Shape").AddComponent<DragTransform>();
			timer = Add<Timer>("Timer");
			timer.playType = mode;
			// The same budget means drags in drag mode and clock seconds in the clock modes, as
			// the bonus checks below show.
			timer.timeOrDrag = budget;
			timer.timeRequToComplete = 20;
			timer.DragRequToComplete = 2;
			timer.ScoreNeeded = 100;
			timer.timer = Add<TextMesh>("TimerText");
			timer.Score = Add<TextMesh>("ScoreText");
			Add<Drag>("Drag");
			Add<ChickSleep>("ChickSleep");
			Add<AllEnimy>("AllEnimy");
			if (more != null) more();
		});
	}

	/// <summary>Held half a second, as a player would: the drag timer reads the drag count every 0.5 s.</summary>
	static void DragBy(GameObject shape, float dx)
	{
		Host.Press(shape.transform.position);
		Host.Frames(2);
		Host.Move(shape.transform.position + new Vector3(dx, 0, 0));
		Host.Seconds(.5f);
		Host.Release();
		Host.Frames(2);
	}

	static void RunUntilEnd()
	{
		// Steps one frame at a time for at most 3000 frames and stops at the first frame that
		// shows either end text; one more frame then runs.
		for (int i = 0; i < 3000 && !Shows("You Win!") && !Shows("Try Again!!"); i++) Host.Frames(1);
		Host.Frames(1);
	}

	/// <summary>
	/// Compares through Color ==, which allows a tiny difference in each channel.
	/// </summary>
	static bool Red(GameObject tile) { return tile.renderer.material.color == Color.red; }

	/// <summary>A win at Complete:100% shows and saves the timer's score, the 2000 and 100 points a percent.</summary>
	static void AssertWinScore()
	{
		int saved = PlayerPrefs.GetInt("levelscore1");
		Assert.True(Shows("Score: " + saved));
		// For example, a LevelScore of 4500 must save 4500 + 2000 + 10000 = 16500. The cast
		// truncates the float score.
		Assert.Equal((int)Timer.LevelScore + 2000 + 100 * 100, saved);
	}

	[Theory]
	[InlineData(Timer.PlayMood.drag)]
	[InlineData(Timer.PlayMood.time)]
	public void DragLevelIsWonOnceEveryShapeIsDraggedOffItsTile(Timer.PlayMood mode)
	{
		Level(mode, 5, new[] { -3f, 3f }, new[] { -3f, 3f });
		Host.Frames(2);
		// Both shapes rest on their tiles, so both tiles are red and Redtile counts 2.
		Assert.True(GameObject.FindGameObjectsWithTag("Ground").All(Red));
		Assert.Equal(2, CollideWithGround.Redtile);

		// A drag of 1.5 moves the shapes from their tiles at -3 and 3 to -1.5 and 4.5, which is
		// expected to clear both tiles.
		foreach (GameObject shape in GameObject.FindGameObjectsWithTag("Shape")) DragBy(shape, 1.5f);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Ground"), Red);
		Assert.Equal(0, CollideWithGround.Redtile);
		Assert.Equal(2, Drag.DragCounter);
		RunUntilEnd();

		Assert.True(Shows("You Win!"));
		Assert.True(Shows("+2000 Point To Score"));
		Assert.Contains(Host.Texts(), t => t.StartsWith("Score: "));
		Assert.True(Shows("Complete:100%"));
		AssertWinScore();
		// Drag mode pays 1000 for each drag left.
		if (mode == Timer.PlayMood.drag) Assert.Equal(3000, Timer.TimeToScore * 10);
		// A win from an empty save leaves 100 coins.
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.True(PlayerPrefs.HasKey("level2"));
		// The win unlocks level 2 and records it as the last level.
		Assert.Equal(2, PlayerPrefs.GetInt("lastlevel"));
		Assert.True(Exists("NextLevel(Clone)") && Exists("LevelScreen(Clone)"));
	}

	[Fact]
	public void DragLevelIsLostWhenItsDragsRunOutWithARedTileLeft()
	{
		// A budget of one drag moves only the first shape, so the other tile is still red when the
		// drags run out.
		Level(Timer.PlayMood.drag, 1, new[] { -3f, 3f }, new[] { -3f, 3f });
		DragBy(GameObject.FindGameObjectsWithTag("Shape")[0], 1.5f);
		RunUntilEnd();

		Assert.True(Shows("Try Again!!"));
		Assert.False(PlayerPrefs.HasKey("level2"));
		// On a loss, lastlevel stays at the level played, 1, and level 2 stays locked.
		Assert.Equal(1, PlayerPrefs.GetInt("lastlevel"));
		Assert.False(Exists("LevelScreen(Clone)"));
	}

	[Theory]
	[InlineData(1f, 0f)]
	[InlineData(-1f, 0f)]
	[InlineData(0f, -1f)]
	public void DragLevelIsNotWonWhileAShapeIsHeldOrMoving(float vx, float vy)
	{
		Level(Timer.PlayMood.drag, 5, new[] { -3f }, new[] { -3f });
		GameObject shape = GameObject.FindGameObjectsWithTag("Shape")[0];
		// The shape is pressed and moved to the origin but held for two seconds, so neither
		// DragEnd nor the win may fire.
		Host.Press(shape.transform.position);
		Host.Frames(2);
		Host.Move(new Vector3(0, 0, 0));
		Host.Seconds(2);
		Assert.False(Drag.DragEnd);
		Assert.False(WinOrLose.WinLose);

		// On release the shape moves right, left or down depending on the case. While it moves,
		// the chicks are not all asleep and the level cannot end.
		shape.rigidbody2D.velocity = new Vector2(vx, vy);
		Host.Release();
		Host.Seconds(1);
		Assert.False(ChickSleep.AllSleep);
		Assert.False(WinOrLose.WinLose);

		// Stopping the shape is the only change made before the win is expected.
		shape.rigidbody2D.velocity = Vector2.zero;
		RunUntilEnd();
		Assert.True(Shows("You Win!"));
	}

	[Theory]
	[InlineData(false, "You Win!")]
	[InlineData(true, "Try Again!!")]
	public void DefeatLevelIsWonWhenTheClockRunsOutWithNoRedTile(bool shapeOnTile, string end)
	{
		// Defeat runs a 2 s clock. A shape at x -3 keeps the one tile red and loses; a shape at 0
		// leaves it clear and wins with the full score.
		Level(Timer.PlayMood.defeat, 2, new[] { -3f }, new[] { shapeOnTile ? -3f : 0f });
		RunUntilEnd();
		Assert.True(Shows(end));
		Assert.Equal(!shapeOnTile, PlayerPrefs.HasKey("level2"));
		if (!shapeOnTile) AssertWinScore();
	}

	/// <summary>Meeting the drag target gives 60 of the 100%; each drag over it costs 2. The last drag, still held, destroys the enemy.</summary>
	[Theory]
	[InlineData(Timer.PlayMood.defeat)]
	[InlineData(Timer.PlayMood.distroy_enimy)]
	public void DragsOverTheTargetLowerTheCompletion(Timer.PlayMood mode)
	{
		// There are no tiles, so nothing turns red. The shape starts at 0, and drags of 1, 1 and 3
		// take it to 1, 2 and then 5, onto the crow. Against the target of 2 drags, three drags
		// are one over, which turns 100% into 98%.
		Level(mode, 4, new float[0], new[] { 0f }, () => Body("Crow", 5, .95f, "enimy").AddComponent<enimy_distroy>());
		GameObject shape = GameObject.FindGameObjectsWithTag("Shape")[0];
		DragBy(shape, 1);
		DragBy(shape, 1);
		DragBy(shape, 3);
		RunUntilEnd();
		Assert.True(Shows("You Win!"));
		Assert.True(Shows("Complete:98%"));
	}

	/// <summary>A shape that a "Player" shot destroys, scoring one.</summary>
	static void Target(float x)
	{
		Body("Target", x, 0, "Shape").AddComponent<enimy_distroy>().distroyerTagName = "Player";
	}

	/// <summary>A shot at 2.5 lands in the clock's last second.</summary>
	[Theory]
	[InlineData(5f, "You Win!")]
	[InlineData(2.5f, "You Win!")]
	[InlineData(0f, "Try Again!!")]
	public void CountDownScoreLevelIsWonByTheScoreBeforeTheClockEnds(float shot, string end)
	{
		bool hit = shot > 0;
		Level(Timer.PlayMood.CountDoun_Score, 2, new float[0], new float[0], () =>
		{
			Add<Spawner>("Spawner", 0, -20).spawnKind = Spawner.WhatToSpawn.Balloons;
			Target(5);
			// The last argument sets how fast the shot moves toward the target at x 5. At 5 it
			// covers the gap in one second, at 2.5 in two (the length of the clock), and at 0 it
			// never arrives.
			Body("Shot", 0, 0, "Player", shot);
		});
		// Waits up to 300 frames for WinLose and then one more, so the bonus can be read before
		// the end texts appear.
		for (int i = 0; i < 300 && !WinOrLose.WinLose; i++) Host.Frames(1);
		Host.Frames(1);
		// The bonus pays 10 for each second left on the clock.
		if (hit) Assert.Equal(timer.timeOrDrag * 10, Timer.TimeToScore);
		RunUntilEnd();
		Host.Seconds(2);
		// The one target meets the whole 100-point goal, so a hit reads 100/100 and a miss 0/100.
		Assert.True(Shows("Score: " + (hit ? 100 : 0) + "/100"));
		Assert.True(Shows(end));
		Assert.False(Shows(hit ? "Try Again!!" : "You Win!"));
	}

	[Fact]
	public void TargetScoreLevelIsWonByShootingDownBalloonShapesWithTheCatapult()
	{
		Level(Timer.PlayMood.target_score, 0, new float[0], new float[0], () =>
		{
			// The catapult sits at x -6 with three shots, and its Ball prefab carries Pange_behav.
			var catapult = Add<CreatMiniCatapult>("Catapult", -6, 0);
			catapult.Bodys = new[] { Prefab("Ball", "Player") };
			catapult.Bodys[0].AddComponent<Pange_behav>();
			catapult.Shoots = 3;
			var spawner = Add<Spawner>("Spawner", 4, 0);
			spawner.spawnKind = Spawner.WhatToSpawn.Balloons;
			spawner.objects = new[] { Prefab("Box", "Shape") };
			spawner.objects[0].rigidbody2D.gravityScale = .5f;
			spawner.balloons = new[] { Prefab("Balloon", "Balloons") };
			// Balloons start rising at 2 units a second; TimeBtweenSpawn 0.1 with a cap of 1 gives
			// a single balloon and box early on.
			spawner.balloons[0].rigidbody2D.velocity = new Vector2(0, 2);
			spawner.ScriptNameToAdd = "enimy_distroy";
			spawner.max_itemTo_Spawn = 1;
			spawner.TimeBtweenSpawn = .1f;
		});
		Host.Seconds(1.1f);
		// A light shape (gravityScale .5) stays under its balloon until it is hit.
		Assert.True(Shows("Shoot: 2x") && Shows("Score: 0/100"));
		Assert.True(Exists("Box(Clone)"));
		Assert.False(GameObject.Find("Box(Clone)").GetComponent<Collider2D>().isTrigger);

		// Pressing the catapult at -6, pulling to -8 and releasing fires a ball to the right,
		// toward the box hung near x 4.
		Host.Press(new Vector3(-6, 0, 0));
		Host.Frames(2);
		Host.Move(new Vector3(-8, 0, 0));
		Host.Frames(2);
		Host.Release();
		Host.Seconds(2);
		Assert.False(Exists("Box(Clone)"));
		// The ball still in play counts together with the shots left, so the sum is 2 whether or
		// not that ball has been removed yet.
		Assert.Equal(2, Count("Ball(Clone)") + CreatMiniCatapult.SHootsRemaind);
		RunUntilEnd();
		Assert.True(Shows("Shoot: 1x") && Shows("Score: 100/100"));
		Assert.True(Shows("You Win!"));
	}

	[Theory]
	[InlineData(false, "You Win!")]
	[InlineData(true, "Try Again!!")]
	public void ReachTargetLevelIsWonWhenThePlayersSettleInTheTargetAndLostOnDeath(bool death, string end)
	{
		Level(Timer.PlayMood.reach_target, 30, new float[0], new float[0], () =>
		{
			Make("Goal", 5, 0, "target").AddComponent<BoxCollider2D>().isTrigger = true;
			// One player is required. At x 5 the farmer is inside the goal trigger; at 0 it is
			// next to the death-tagged spikes at 0.5.
			Body("Farmer", death ? 0 : 5, 0, "Untagged").AddComponent<player_reach>().playersnumbers = 1;
			Body("Spikes", death ? .5f : -5, 0, "death");
		});
		RunUntilEnd();
		Assert.True(Shows(end));
	}

	[Theory]
	[InlineData(true, "You Win!")]
	[InlineData(false, "Try Again!!")]
	public void DestroyEnemyLevelIsWonWhenNoEnemyIsLeft(bool hit, string end)
	{
		Level(Timer.PlayMood.distroy_enimy, 3, new float[0], new float[0], () =>
		{
			Body("Crow", 5, 0, "enimy").AddComponent<enimy_distroy>();
			// At speed 5 the stone crosses the 5 units to the crow; at 0 it never reaches it, and
			// the 3 s clock runs out.
			Body("Stone", 0, 0, "Shape", hit ? 5 : 0);
		});
		Host.Frames(1);
		// AllEnimy counts one enemy after the first frame.
		Assert.Equal(1, AllEnimy.EnimyCount);
		RunUntilEnd();
		Assert.True(Shows(end));
		// In this mode the Score and Complete texts appear only on a win.
		Assert.Equal(hit, Host.Texts().Any(t => t.StartsWith("Score: ")) && Host.Texts().Any(t => t.StartsWith("Complete:")));
		Assert.Equal(hit, PlayerPrefs.HasKey("level2"));
	}

	[Fact]
	public void FreePlayEndsOnARedTileAndSavesItsHighScoreAndCoins()
	{
		Level(Timer.PlayMood.freeZone, 0, new[] { 6f }, new float[0], () =>
		{
			// Boxes drop at x 0 every 0.5 s, away from the tile at x 6, so play continues while
			// the score rises to at least 300 within 2.1 s.
			var spawner = Add<Spawner>("Spawner", 0, .95f);
			spawner.objects = new[] { Prefab("Box", "Shape") };
			spawner.TimeBtweenSpawn = .5f;
		}, "freeplay");
		Host.Seconds(2.1f);
		Assert.True(Shows("Score: " + Timer.LevelScore) && Shows("x1"));
		Assert.True(Timer.LevelScore >= 300);

		// Moving a box onto the tile at x 6 reddens it, which ends free play.
		GameObject.Find("Box(Clone)").transform.position = new Vector3(6, .95f, 0);
		RunUntilEnd();
		int score = PlayerPrefs.GetInt("freeplay");
		Assert.True(score >= 300);
		// Coins are the saved score divided by ten in integers, so 350 gives 35.
		Assert.Equal(score / 10, PlayerPrefs.GetInt("Coins"));
		// The free-play end text has no space after "Score:", and free play writes no lastlevel.
		Assert.True(Shows("Score:" + score) && Shows("Try Again!!"));
		Assert.False(PlayerPrefs.HasKey("lastlevel"));
	}

	[Fact]
	public void FreePlayEndsOnAForcedLoss()
	{
		Level(Timer.PlayMood.freeZone, 0, new float[0], new float[0], () =>
		{
			var planet = Body("Planet", 0, 0, "Planet");
			planet.AddComponent<enimy_distroy>();
			// The rock moves from x 3 toward the planet at 0, and its hit is expected to force the
			// loss.
			Body("Rock", 3, 0, "Shape", -10);
		}, "freeplay");
		RunUntilEnd();
		Assert.True(WinOrLose.ForceLose);
		Assert.True(Shows("Try Again!!"));
	}
}
