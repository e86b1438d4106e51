/*
 * Tests the gameplay components through the Scene base class. Each test builds objects, advances
 * the host by frames or seconds, and then checks by name, count or static field what the
 * components did. Copies made from prefabs are found by Unity's "(Clone)" suffix, while objects
 * made directly keep their bare names. The static counters that a test checks, such as
 * Boxing.The_X_Score, are seeded before stepping where the expected value depends on the start.
 */
using UnityEngine;
using Xunit;

/// <summary>Power-ups, the spawner, the bomb and the movers.</summary>
public class Gameplay : Scene
{
	/// <summary>An instantiated power-up, named as Unity names a prefab's copy.</summary>
	static GameObject PowerUp(string name, float x, string tag = "Untagged")
	{
		// The enimy_distroy here carries a Spark prefab as its effect, so tests count Spark(Clone)
		// copies to learn how many power-ups were removed.
		var prefab = Prefab(name, tag);
		prefab.AddComponent<enimy_distroy>().effect = Host.Prefab("Spark");
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 0, 0), new Quaternion());
	}

	[Fact]
	public void PowerUpsHitByAShotTakeEffect()
	{
		// Seeded at 1 so that the later check for 3 reflects only what the xscore hit changed.
		Boxing.The_X_Score = 1;
		string[] names = { "BoxPower", "BallonB", "Planetp", "xscore" };
		// Power-ups sit 3 apart at x 0, 3, 6 and 9, each with a Player-tagged shot on the same
		// spot, so each pair overlaps and no shot reaches a neighbour.
		for (int i = 0; i < names.Length; i++)
		{
			PowerUp(names[i], i * 3);
			Body("Shot", i * 3, 0, "Player");
		}
		// The bell is tagged noise rather than Untagged, and its hit is expected to leave a
		// Noise(Clone).
		PowerUp("Bell", 12, "noise");
		Body("Shot", 12, 0, "Player");
		Host.Frames(2);

		Assert.False(Exists("Shot"));
		Assert.Equal(5, Count("Spark(Clone)"));
		Assert.True(Exists("BallonsPowerUp(Clone)") && Exists("PlanetPower(Clone)") && Exists("Noise(Clone)"));
		Assert.Equal(3, Boxing.The_X_Score);
		// The boxing(Clone) from BoxPower still exists after 19.5 s and is gone 0.6 s later, so
		// its lifetime ends between those two marks.
		Host.Seconds(19.5f);
		Assert.True(Exists("boxing(Clone)"));
		Host.Seconds(.6f);
		Assert.False(Exists("boxing(Clone)"));
	}

	[Fact]
	public void PowerUpHittingTheGroundIsOnlyRemoved()
	{
		PowerUp("BoxPower", 0);
		// A Ground-tagged body removes the power-up and shows its spark but starts no effect: no
		// boxing(Clone) appears, and the floor stays.
		Body("Floor", 0, 0, "Ground");
		Host.Frames(2);
		Assert.False(Exists("BoxPower(Clone)"));
		Assert.True(Exists("Floor") && Exists("Spark(Clone)"));
		Assert.False(Exists("boxing(Clone)"));
	}

	[Theory]
	[InlineData("PowerBoom", "Bomb(Clone)")]
	[InlineData("PowerBom", "Heavy(Clone)")]
	public void PowerUpChangesTheCatapultsNextShot(string powerUp, string nextShot)
	{
		// Bodys is indexed by shot type: 0 is the plain Ball, 1 is Bomb and 2 is Heavy. Each case
		// expects its power-up to pick the matching entry for the next shot.
		var catapult = Add<CreatMiniCatapult>("Catapult", -6, 0);
		catapult.Bodys = new[] { Prefab("Ball", "Player"), Prefab("Bomb", "Player"), Prefab("Heavy", "Player") };
		PowerUp(powerUp, 0);
		Host.Frames(1);
		// Four shots remain once the first Ball is loaded. The count drops to 3 after that ball is
		// used, and BodyToMakeTybe is back at 0 once the special shot is made.
		Assert.Equal(4, CreatMiniCatapult.SHootsRemaind);

		// Moving the loaded ball onto the power-up at the origin is what makes them touch.
		GameObject.Find("Ball(Clone)").transform.position = new Vector3(0, 0, 0);
		Host.Frames(2);
		Assert.False(Exists("Ball(Clone)"));
		Assert.True(Exists(nextShot));
		Assert.Equal(3, CreatMiniCatapult.SHootsRemaind);
		Assert.Equal(0, CreatMiniCatapult.BodyToMakeTybe);
	}

	[Fact]
	public void SpawnerHangsShapesInOrderUnderBalloonsUpToItsCapAndABalloonLeavesOnceItsShapeIsGone()
	{
		var spawner = Add<Spawner>("Spawner");
		spawner.spawnKind = Spawner.WhatToSpawn.Balloons;
		spawner.SpawnMode = Spawner.SpawnType.order;
		spawner.objects = new[] { Prefab("A", "Shape"), Prefab("B", "Shape") };
		spawner.balloons = new[] { Prefab("Balloon", "Balloons") };
		spawner.ScriptNameToAdd = "enimy_distroy";
		// One spawn a second over six seconds gives about six chances, so finding exactly two
		// balloons shows that the cap of 2 holds.
		spawner.max_itemTo_Spawn = 2;
		spawner.TimeBtweenSpawn = 1;
		// The UpBorder at y 10 gets a BoxCollider2D so that a rising balloon can hit it.
		var border = Make("Border", 0, 10, "UpBorder");
		border.AddComponent<BoxCollider2D>();
		Host.Seconds(6);

		Assert.Equal(2, Count("Balloon(Clone)"));
		GameObject a = GameObject.Find("A(Clone)"), balloon = GameObject.Find("Balloon(Clone)");
		Assert.True(Exists("B(Clone)"));
		var joint = balloon.GetComponent<DistanceJoint2D>();
		Assert.True(joint.connectedBody == a.rigidbody2D);
		// The negative gravity scale is what makes the balloon rise.
		Assert.Equal(-.95f, balloon.rigidbody2D.gravityScale, 3);

		// Floats up from below into the border.
		System.Action<GameObject> rise = b =>
		{
			b.transform.position = new Vector3(0, 5, 0);
			Host.Frames(1);
			b.transform.position = border.transform.position;
			Host.Frames(2);
		};
		rise(balloon);
		// A balloon still carrying a shape survives the border. Assert on a GameObject uses
		// Unity's bool conversion, which is false once the object is destroyed.
		Assert.True(balloon);

		Object.Destroy(a);
		rise(balloon);
		// Once its shape A is destroyed, the same touch removes the balloon.
		Assert.False(balloon);

		// A balloon with no joint left has no shape to carry.
		balloon = GameObject.Find("Balloon(Clone)");
		Object.Destroy(balloon.GetComponent<DistanceJoint2D>());
		rise(balloon);
		Assert.False(balloon);
	}

	[Fact]
	public void SpawnerSpeedsUpOverTime()
	{
		// spawned[0] is the run at a fixed interval and spawned[1] the run with fastOverTime.
		// Host.Reset clears the first run, and the run index also gives each run a distinct prefab
		// name and y, so the counts cannot mix.
		int[] spawned = new int[2];
		for (int run = 0; run < 2; run++)
		{
			Host.Reset();
			var spawner = Add<Spawner>("Spawner", 0, -5 * run);
			spawner.objects = new[] { Prefab("Box" + run, "Shape") };
			spawner.TimeBtweenSpawn = 1;
			spawner.fastOverTime = run == 1;
			spawner.KillTimeOverTime = .4f;
			spawner.min_timeBetweenSpawen = .2f;
			Host.Seconds(4.1f);
			spawned[run] = Count("Box" + run + "(Clone)");
		}
		Assert.True(spawned[1] > spawned[0]);
	}

	[Fact]
	public void BombGrowsDestroysTheShapesItTouchesThenItself()
	{
		var bomb = Make("Bomb");
		bomb.AddComponent<CircleCollider2D>().isTrigger = true;
		var blast = bomb.AddComponent<BombIT>();
		blast.maxSize = 6;
		blast.BoombSpeed = 1;
		Body("Box", 2, 0, "Shape");
		Body("Tile", 2, 1, "Ground");
		// Within four frames the growing bomb reaches the Shape at x 2 and destroys it but spares
		// the Ground tile beside it; two frames later it has removed itself.
		Host.Frames(4);
		Assert.False(Exists("Box"));
		Assert.True(Exists("Tile") && Exists("Bomb"));
		Host.Frames(2);
		Assert.False(Exists("Bomb"));
	}

	[Fact]
	public void MoversFollowTheirPathsAndPoints()
	{
		var path = Add<PathDefinition>("Path");
		path.Points = new[] { Make("E", 0, 0).transform, Make("S", 2, 0).transform };
		var follower = Add<FollowPath>("Lift");
		follower.Path = path;
		// At Speed 0.5 the follower is expected at the path's second point, x 2, after ten frames.
		follower.Speed = .5f;
		var mover = Add<MoveToPoint>("Bird", 10, 0);
		// MoveToPoint carries the bird from x 10 to its nest at 12.
		mover.point = Make("Nest", 12, 0);
		var slider = Add<moveObjecttoOtherDir>("Cart", 20, 0);
		slider.moveDistance = 3;
		slider.camera = Body("View", 50, 0, "Untagged");
		slider.camera.rigidbody2D.isKinematic = true;
		var dancer = Add<DancingObject>("Star");
		var spawn = Add<SpawnObject>("Nest2", 30, 0);
		// SpawnObject places its Egg copy at its own position, x 30.
		spawn.Objec = Host.Prefab("Egg");
		Host.Frames(10);

		Assert.Equal(new Vector3(2, 0, 0), follower.transform.position);
		Assert.Equal(new Vector3(12, 0, 0), mover.transform.position);
		Assert.True(dancer.transform.localScale.x > 1);
		Assert.Equal(new Vector3(30, 0, 0), GameObject.Find("Egg(Clone)").transform.position);
		// While paused, the follower is expected back at the path's first point after ten more
		// frames.
		Pause.Paused = true;
		Host.Frames(10);
		Assert.Equal(new Vector3(0, 0, 0), follower.transform.position);
		Host.Seconds(1);
		Assert.Equal(24, slider.transform.position.x, 3);
		// The camera body started kinematic; after a second the cart has moved and the camera is
		// no longer kinematic.
		Assert.False(slider.camera.rigidbody2D.isKinematic);
		// The path draws its gizmo as a line from E to S, and Output captures what DrawGizmos
		// prints.
		Assert.Contains("gizmo: line (0, 0, 0) to (2, 0, 0)", Output(Host.DrawGizmos));

		var stage = Add<FirsStag>("Stage");
		// With Maxnumber 1, one child under the stage is enough for it to load level 1 on the next
		// frame.
		stage.Maxnumber = 1;
		Make("Chick").transform.parent = stage.transform;
		Host.Frames(1);
		Assert.Equal("1", Application.loadedLevelName);
	}
}
