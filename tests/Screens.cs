/*
 * Each test builds a small scene with the Scene helpers and then drives it through Host with
 * frames, seconds, presses, drags, clicks and pauses. Results are read from the loaded level name,
 * object positions and existence, PlayerPrefs values, and the lines the engine's sound, gui, url
 * and ad devices write to the console. The scenes cover music and sound effects, the start
 * screen's spring ball and trigger, story slides, tutorial paging, camera fitting, self-ending
 * effects, external links and the ad coin button.
 */
using UnityEngine;
using Xunit;

/// <summary>Music and sound, the start screen, story and tutorial, screen and effects, links and the ad button.</summary>
public class Screens : Scene
{
	/// <summary>
	/// The clip name set here is the name that the "sound:" output lines report.
	/// </summary>
	static AudioSource Sound(string name, string clip, float x = 0)
	{
		var source = Make(name, x, 0).AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	[Fact]
	public void MusicFollowsTheSavedSettingsThePauseAndTheScenesAndSoundsPlayOnImpact()
	{
		// With music saved as "Off", the theme must stay silent and the music icon must show gray.
		PlayerPrefs.SetString("Music", "Off");
		string played = Output(() =>
		{
			Load("Main", () =>
			{
				Sound("Theme", "Theme").gameObject.AddComponent<Music>();
				Sound("Music1", "Song", 5).gameObject.AddComponent<MusicInOtherScene>();
				Button<MusicIcon>("Music", 10, 0);
				Sound("Blast", "Boom", 15).gameObject.AddComponent<explosions_script>();
				var box = Sound("Box", "Thud", 20).gameObject;
				// The box falls at 12 units per second onto the ground below it, and the test
				// expects its impact clip as a one shot at volume 0.06.
				box.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -12);
				box.AddComponent<BoxCollider2D>();
				box.AddComponent<PlaySoundEffect>().soundEffect = box.GetComponent<AudioSource>().clip;
				Body("Ground", 20, -1.1f, "Ground");
			});
			Host.Frames(5);
		});
		Assert.DoesNotContain("play Theme", played);
		Assert.Contains("sound: play Song on Music1", played);
		Assert.Contains("sound: play Boom on Blast", played);
		Assert.Contains("sound: one shot at 0.06 Thud on Box", played);
		Assert.True(GameObject.Find("Music").renderer.material.color == Color.gray);

		Host.Load("1");
		Assert.True(Exists("Music1"));
		Assert.False(Exists("Theme"));
		// Pausing also pauses the music that was carried over from Main.
		Assert.Contains("sound: pause Song", Output(() => { Pause.Paused = true; Host.Frames(1); }));
		// Back in the scene that holds it, the music keeps one copy.
		Host.Load("Main");
		Host.Frames(1);
		// Reloading Main runs its builder again, and only one Music1 may remain afterwards.
		Assert.Equal(1, Count("Music1"));
	}

	[Theory]
	[InlineData(false, "story")]
	[InlineData(true, "firstview")]
	public void StartBallLetGoFromItsSpringLoadsTheNextSceneTwoSecondsLater(bool storySeen, string next)
	{
		// The saved "endstory" flag picks the next scene: "firstview" when it is set, "story" when
		// it is not.
		if (storySeen) PlayerPrefs.SetString("endstory", "yes");
		Load("StartScreen", () =>
		{
			Add<Camera>("Main Camera", tag: "MainCamera");
			var ball = Body("Start", 0, 0, "Untagged");
			// The ball is kinematic and held by a spring, so it follows the pointer until it is
			// released.
			ball.rigidbody2D.isKinematic = true;
			ball.AddComponent<SpringJoint2D>();
			ball.AddComponent<Pange_behav>();
			ball.AddComponent<MoveFromUserToUser>().effect = Host.Prefab("Puff");
		});
		Host.Frames(1);
		Host.Press(new Vector3(0, 0, 0));
		Host.Frames(2);
		Host.Move(new Vector3(-2, 1, 0));
		Host.Frames(2);
		// While the pointer is held, the ball tracks it to (-2, 1).
		Assert.Equal(new Vector3(-2, 1, 0), GameObject.Find("Start").transform.position);
		Host.Release();
		// After 1.5 seconds the ball has flown to the right but the scene has not changed; by 2.1
		// seconds the next scene is loaded.
		Host.Seconds(1.5f);
		Assert.Equal("StartScreen", Application.loadedLevelName);
		Assert.True(GameObject.Find("Start").transform.position.x > 0);
		Host.Seconds(.6f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Start", "1")]
	[InlineData("Option", "OptionScreen")]
	[InlineData("Music", "StartScreen")]
	public void StartScreenItemThrownIntoItOpensItsScene(string item, string scene)
	{
		Load("StartScreen", () =>
		{
			var screen = Make("Screen", 5, 0);
			screen.AddComponent<BoxCollider2D>().isTrigger = true;
			var start = screen.AddComponent<StartScreen>();
			// The "Start" item opens the scene named by FirsLevel, here "1".
			start.FirsLevel = "1";
			start.Effect = Host.Prefab("Puff");
			// Moving at 10 units per second, the item reaches the trigger at x 5 in about half a
			// second, well within the second that is run.
			Body(item, 0, 0, "Untagged", 10).AddComponent<Renderer>();
		});
		Host.Seconds(1);
		Assert.Equal(scene, Application.loadedLevelName);
		// Throwing the music item in also turns the music off, which the gray icon shows.
		if (item == "Music") Assert.True(GameObject.Find("Music").renderer.material.color == Color.gray);
	}

	[Fact]
	public void StorySlidesAdvanceAndTheFarmersEntryPlaysTheClipsThenLoadsTheNextScene()
	{
		var slides = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++)
		{
			slides[i] = Host.Prefab("Slide" + i).AddComponent<SpriteRenderer>();
			slides[i].sprite = new Sprite { name = "Page" + i };
		}
		var story = Make("Story").AddComponent<SpriteRenderer>();
		var line = story.gameObject.AddComponent<StoryLine>();
		line.sprite = slides;
		// With one second per slide, the story shows Page1 after 1.1 seconds.
		line.timeToMove = 1;
		var barn = Make("Barn", 5, 0);
		barn.AddComponent<BoxCollider2D>().isTrigger = true;
		barn.AddComponent<AudioSource>();
		var scream = barn.AddComponent<WhenTrigger>();
		scream.obj = Make("Speech");
		scream.sound = new[] { Sound("Wind", "Wind") };
		scream.timebetweenScreem = 1;
		scream.SecondSound = new[] { new AudioClip { name = "Moo" }, new AudioClip { name = "Baa" } };
		Host.Frames(1);
		// The speech object cannot be found until the farmer arrives.
		Assert.False(Exists("Speech"));
		Host.Seconds(1.1f);
		Assert.Equal("Page1", story.sprite.name);

		// The farmer is placed inside the barn's trigger.
		Body("farmer_0", 5, 0, "Untagged");
		string played = Output(() => Host.Seconds(2.2f));
		Assert.Equal("Page2", story.sprite.name);
		Assert.True(Exists("Speech"));
		// After the entry, the wind object is gone or has lost its AudioSource.
		Assert.False(Exists("Wind") && GameObject.Find("Wind").GetComponent<AudioSource>() != null);
		// Both of the second clips play as one shots at volume 1.
		Assert.Contains("one shot at 1 Moo", played);
		Assert.Contains("one shot at 1 Baa", played);
		Host.Seconds(1);
		Assert.Equal("FirstStag", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPagesGoForwardThenOnToTheStoryAndBackToTheMenu()
	{
		var view = Make("View");
		Button<learn>("Start", 100, 0).trans = view.transform;
		Button<learn>("back", 103, 0).trans = view.transform;
		Host.Click(GameObject.Find("Start"));
		Host.Click(GameObject.Find("Start"));
		// Each Start click moves the view 20 units, so two clicks reach x 40, and back returns it
		// to 20.
		Assert.Equal(40, view.transform.position.x);
		Host.Click(GameObject.Find("back"));
		Assert.Equal(20, view.transform.position.x);
		Host.Click(GameObject.Find("Start"));
		Host.Click(GameObject.Find("Start"));
		// From x 40, a further Start click loads Story instead of moving the view.
		Assert.Equal("Story", Application.loadedLevelName);

		var back = Button<learn>("back");
		// With a fresh view at the first page, back loads Main.
		back.trans = Make("View").transform;
		Host.Click(back.gameObject);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void ScreenScriptsFitTheCameraAndEffectsEndOnTheirOwn()
	{
		var view = Add<Camera>("Main Camera");
		view.gameObject.AddComponent<SetScreenSize>();
		var backdrop = Add<Camera>("Backdrop");
		backdrop.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds(new Vector3(0, 0, 0), new Vector3(2, 1, 0)) };
		backdrop.gameObject.AddComponent<FullScreen>();
		var sparks = Make("Sparks");
		sparks.AddComponent<Renderer>();
		sparks.AddComponent<ParticleSystem>();
		sparks.AddComponent<SortParticleSystem>().layername = "Front";
		sparks.AddComponent<CoinParticale>();
		Add<LoadingScreen>("Loading").loadingTexture = new Texture { name = "Spinner" };
		Host.Frames(1);
		// Unity's bool conversion shows the sparks still alive after one frame; by the end they
		// have removed themselves.
		Assert.True(sparks);
		Host.Seconds(1);

		Assert.Equal(6, view.orthographicSize);
		Assert.Equal(1280f / 720, view.aspect, 4);
		// The backdrop sprite is 2×1, so the expected scales are 10 / 720 × 1280 / 2 ≈ 8.89 on x
		// and 10 on y.
		Assert.Equal(10 / 720f * 1280 / 2, backdrop.transform.localScale.x, 3);
		Assert.Equal(10, backdrop.transform.localScale.y, 3);
		Assert.Equal("Front", sparks.renderer.sortingLayerName);
		Assert.Equal(-100, sparks.renderer.sortingOrder);
		// Nothing is drawn while no level is loading; after LoadLevel the spinner is drawn over
		// the full 1280×720 screen.
		Assert.DoesNotContain("gui:", Output(() => Host.Frames(1)));
		Application.LoadLevel("2");
		Assert.Contains("gui: draw Spinner at 0,0 size 1280x720", Output(() => Host.Frames(1)));
		Assert.False(sparks);
	}

	[Theory]
	[InlineData("facebook", false, true, true)]
	[InlineData("facebook", true, true, false)]
	[InlineData("music", false, false, true)]
	public void LinkOpensTheAppThenTheWebPageIfTheAppDidNotOpen(string link, bool appOpened, bool app, bool page)
	{
		var button = Button<face>(link);
		string opened = Output(() =>
		{
			Host.Click(button.gameObject);
			// Pausing the host stands for the app taking focus, and in that case the web page must
			// not open.
			if (appOpened) Host.Pause(true);
			Host.Seconds(1.1f);
		});
		Assert.Equal(app, opened.Contains("open url: fb://page/"));
		Assert.Equal(page, opened.Contains("open url: https://" + (link == "music" ? "soundcloud.com" : "www.facebook.com")));
	}

	[Fact]
	public void MoreCoinButtonShowsAnAdAndAddsItsCoins()
	{
		PlayerPrefs.SetInt("Coins", 10);
		Add<GetCoinsButton>("AdCoins");
		var more = Button<ShowAdsBut>("morecoin");
		Host.Frames(1);
		Assert.True(Exists("morecoin"));
		Assert.Contains("ad: shown", Output(() => Host.Click(more.gameObject)));
		// The starting 10 coins plus the ad's coins give 110, and the button removes itself
		// afterwards.
		Assert.Equal(110, PlayerPrefs.GetInt("Coins"));
		Assert.False(Exists("morecoin"));
	}
}
