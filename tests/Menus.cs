/*
 * Clicks menu buttons made with the Scene base class's Button helper and checks afterwards the
 * scene name that Application.loadedLevelName reports, the PlayerPrefs written, and the colours
 * and texts shown. Objects that must belong to a given scene are built inside Load's callback; the
 * rest go straight into the current scene. Unlocks, coins and progress are seeded through
 * PlayerPrefs before the load or the click that reads them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pause and end buttons, the main menu, level and chapter select, and the options.</summary>
public class Menus : Scene
{
	[Theory]
	[InlineData("Restart", "3")]
	[InlineData("Home", "Main")]
	[InlineData("back", "Main")]
	[InlineData("Restart(Clone)", "3")]
	[InlineData("Home(Clone)", "Main")]
	[InlineData("NextLevel(Clone)", "4")]
	[InlineData("LevelScreen(Clone)", "ChaptersManager")]
	public void PauseAndEndButtonsLoadTheirScene(string button, string scene)
	{
		// Scene 3 is loaded first, so Restart reloads 3 and NextLevel leads to 4. Names ending in
		// (Clone) get PauseClone, and the rest get Pause.
		Load("3", () =>
		{
			Add<Camera>("Main Camera", tag: "MainCamera");
			if (button.EndsWith("(Clone)")) Button<PauseClone>(button, 2, 2);
			else Button<Pause>(button, 2, 2);
		});
		GameObject clicked = GameObject.Find(button);
		Host.Click(clicked);
		Host.Seconds(5);
		Assert.Equal(scene, Application.loadedLevelName);
		// The clicked button belongs to the old scene, so Unity's bool conversion gives false once
		// the load has removed it.
		Assert.False(clicked);
	}

	[Fact]
	public void PauseFreezesTheGameStartResumesItAndRestarGameWipesTheSave()
	{
		var star = Add<DancingObject>("Star", 9, 0);
		PlayerPrefs.SetInt("Coins", 5);
		Host.Click(Button<Pause>("Pause").gameObject);
		// Pause sets timeScale to 0, so the star's scale must not change during the next second.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Pause.Paused);
		float size = star.transform.localScale.x;
		Host.Seconds(1);
		Assert.Equal(size, star.transform.localScale.x);

		// Start and RestarGame sit at x 3 and 6 so that each click hits only one button.
		Host.Click(Button<Pause>("Start", 3, 0).gameObject);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Pause.Paused);
		Host.Click(Button<Pause>("RestarGame", 6, 0).gameObject);
		Assert.False(PlayerPrefs.HasKey("Coins"));
	}

	[Theory]
	[InlineData("Story", 0, "Story")]
	[InlineData("Information", 0, "create")]
	[InlineData("ChooseLevel", 0, "ChaptersManager")]
	[InlineData("KeepGoing", 0, "1")]
	[InlineData("KeepGoing", 7, "7")]
	[InlineData("NextLevel", 0, "1")]
	[InlineData("Quas", 0, "howtoplay")]
	[InlineData("OptionDrag", 0, "OptionScreen")]
	public void MainMenuIconsLoadTheirScene(string icon, int lastLevel, string scene)
	{
		// lastlevel is saved only for the case that expects KeepGoing to reopen level 7; with none
		// saved, KeepGoing opens 1.
		if (lastLevel > 0) PlayerPrefs.SetInt("lastlevel", lastLevel);
		Host.Click(Button<MainIcons>(icon).gameObject);
		Assert.Equal(scene, Application.loadedLevelName);
		// Only NextLevel from the menu is expected to save the endstory key.
		Assert.Equal(icon == "NextLevel", PlayerPrefs.HasKey("endstory"));
	}

	[Fact]
	public void SpinCostsMoreThan1500CoinsThenLoadsARandomLevel()
	{
		TextMesh shown = null;
		MainIcons spin = null;
		Load("Main", () =>
		{
			spin = Button<MainIcons>("Spain");
			spin.effct = Host.Prefab("Flash");
			// The chained assignment keeps in shown the TextMesh that Coins writes its count to.
			shown = Add<Coins>("Coins", 5, 5).CoinsCount = Add<TextMesh>("CoinsText");
		});
		// 1500 coins is not enough: the scene stays Main and the count stays 1500. With 2000 the
		// spin takes 1500, leaving 500, and after 200 frames a level from 1 to 71 is loaded.
		PlayerPrefs.SetInt("Coins", 1500);
		Host.Click(spin.gameObject);
		Host.Frames(200);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal("1500", shown.text);

		PlayerPrefs.SetInt("Coins", 2000);
		Host.Click(spin.gameObject);
		Assert.Equal("500", shown.text);
		Host.Frames(200);
		int level = int.Parse(Application.loadedLevelName);
		Assert.InRange(level, 1, 71);
	}

	[Theory]
	[InlineData("go", false)]
	[InlineData("close", true)]
	public void RestoreDialogWipesTheSaveOnlyOnGo(string answer, bool kept)
	{
		PlayerPrefs.SetInt("Coins", 50);
		// The Restore prefab is registered as the Restore resource with the answer button as its
		// child, so clicking RestoreGame brings up a copy that contains it. The dialog at (5, 5)
		// and RestoreGame at (-5, -5) keep the clicks apart.
		var dialog = Host.Prefab("Restore");
		dialog.transform.position = new Vector3(5, 5, 0);
		var choice = Prefab(answer);
		choice.AddComponent<MainIcons>().effct = Host.Prefab("Flash");
		choice.transform.parent = dialog.transform;
		Host.Resource("Restore", dialog);
		var restore = Button<MainIcons>("RestoreGame", -5, -5);
		restore.effct = Host.Prefab("Flash");

		Host.Click(restore.gameObject);
		Assert.True(Exists("Restore(Clone)"));
		// Either answer closes the dialog; only go wipes the save.
		Host.Click(GameObject.Find(answer));
		Assert.False(Exists("Restore(Clone)"));
		Assert.Equal(kept, PlayerPrefs.HasKey("Coins"));
	}

	[Theory]
	[InlineData("Main")]
	[InlineData("3")]
	public void MusicAndSoundIconsToggleTheirSavedSetting(string scene)
	{
		// Both icons are built in the loaded scene, so the same checks run once for the menu and
		// once for a level.
		Load(scene, () => { Button<MainIcons>("Music"); Button<MainIcons>("Sound", 3, 0); });
		Host.Click(GameObject.Find("Music"));
		Host.Seconds(1);
		Assert.Equal("Off", PlayerPrefs.GetString("Music"));
		Assert.False(Music.MusicOn);
		// A switched-off Music icon turns gray.
		Assert.True(GameObject.Find("Music").renderer.material.color == Color.gray);
		// Toggling Sound between the two Music clicks must leave Music on and Sound off at the
		// end.
		Host.Click(GameObject.Find("Sound"));
		Host.Seconds(1);
		Host.Click(GameObject.Find("Music"));
		Host.Seconds(1);
		Assert.Equal("On", PlayerPrefs.GetString("Music"));
		Assert.True(Music.MusicOn);
		Assert.False(Music.SoundOn);
	}

	static LevelManager LevelIcon(int number, float x)
	{
		var icon = Button<LevelManager>("Level" + number, x, 0);
		icon.LevelNumber = number;
		icon.LevelNumberText = Add<TextMesh>("Number" + number);
		icon.CompleteProggras = Add<TextMesh>("Complete" + number);
		icon.LockedIcon = Make("Lock" + number);
		// The lock object is expected to be gone for an unlocked level and to remain for a locked
		// one.
		return icon;
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsAndSellsLockedOnes()
	{
		// Level 2 is unlocked with 80% saved; level 5 has no save and stays locked.
		PlayerPrefs.SetString("level2", "level2");
		PlayerPrefs.SetInt("levelscore2", 9000);
		PlayerPrefs.SetFloat("Complete2", 80);
		PlayerPrefs.SetInt("Coins", 550);
		LevelManager two = null, five = null;
		Load("ChaptersManager", () => { two = LevelIcon(2, 0); five = LevelIcon(5, 3); });
		Host.Frames(1);
		Assert.Equal("80%", two.CompleteProggras.text);
		Assert.False(Exists("Lock2"));
		Assert.True(Exists("Lock5") && five.locked);

		// 550 coins does not buy level 5, but 551 does and leaves 1 coin. So the price is 550, and
		// the balance must exceed it. The purchase unlocks the level and makes it the last level.
		Host.Click(five.gameObject);
		Assert.Equal("ChaptersManager", Application.loadedLevelName);
		PlayerPrefs.SetInt("Coins", 551);
		Host.Click(five.gameObject);
		Assert.Equal("5", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
		Assert.True(PlayerPrefs.HasKey("level5"));
		Assert.Equal(5, PlayerPrefs.GetInt("lastlevel"));
	}

	[Fact]
	public void ChapterSelectShowsProgressAndOpensChapters()
	{
		// Saved Complete values of 100 and 80 for chapter 1 and 60 for level 14 in chapter 2 are
		// expected to show 15% and 5%; level 8 is unlocked with no progress saved.
		PlayerPrefs.SetInt("levelscore1", 100);
		PlayerPrefs.SetFloat("Complete1", 100);
		PlayerPrefs.SetString("level2", "level2");
		PlayerPrefs.SetInt("levelscore2", 100);
		PlayerPrefs.SetFloat("Complete2", 80);
		PlayerPrefs.SetString("level8", "level8");
		PlayerPrefs.SetString("level14", "level14");
		PlayerPrefs.SetInt("levelscore14", 100);
		PlayerPrefs.SetFloat("Complete14", 60);
		Load("7", () =>
		{
			Add<LevelManagerCompleteProgg>("Chapter1Progress").CompleteProggras = Add<TextMesh>("Chapter1Text");
			var chapter = Add<chapterCompleteprogg>("Chapter1Select");
			chapter.CompleteProggras = Add<TextMesh>("Chapter1SelectText");
			chapter.ChapterNumber = 1;
			chapter = Add<chapterCompleteprogg>("Chapter2Progress");
			chapter.CompleteProggras = Add<TextMesh>("Chapter2Text");
			chapter.ChapterNumber = 2;
			Add<CurrentLevelNumber>("Current").text = Add<TextMesh>("CurrentText");
			Add<UserInterFaceManager>("NextHint");
			Button<MoveToLevel>("Chapter1").Levelname = "c1";
			var two = Button<MoveToLevel>("Chapter2", 3, 0);
			two.Levelname = "c2";
			two.chapternumber = 2;
			two.text = Add<TextMesh>("PriceText");
		});
		Host.Frames(1);
		Assert.Equal("15%", GameObject.Find("Chapter1Text").GetComponent<TextMesh>().text);
		Assert.Equal("15%", GameObject.Find("Chapter1SelectText").GetComponent<TextMesh>().text);
		Assert.Equal("5%", GameObject.Find("Chapter2Text").GetComponent<TextMesh>().text);
		// Scene 7 is shown as level__7, 30000 appears on a text, and NextHint is removed.
		Assert.True(Shows("level__7") && Shows("30000"));
		Assert.False(Exists("NextHint"));

		// With no coins saved, chapter 2 does not open and the scene stays 7; chapter 1 loads its
		// Levelname, c1.
		Host.Click(GameObject.Find("Chapter2"));
		Assert.Equal("7", Application.loadedLevelName);
		Host.Click(GameObject.Find("Chapter1"));
		Assert.Equal("c1", Application.loadedLevelName);

		// One more level completed: the saved progress rises on the next visit.
		PlayerPrefs.SetString("level3", "level3");
		PlayerPrefs.SetInt("levelscore3", 100);
		PlayerPrefs.SetFloat("Complete3", 100);
		Host.Load("7");
		Host.Frames(1);
		// One more level at 100% raises chapter 1 from 15% to 23%.
		Assert.Equal("23%", GameObject.Find("Chapter1SelectText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void OptionsSaveTheChoiceAndHighlightIt()
	{
		string[] names = { "Center", "CenterOff", "D1", "D2", "D3" };
		// Center and CenterOff set the Center option and D1 to D3 the Drag level; the buttons sit
		// 2 apart.
		for (int i = 0; i < names.Length; i++) Button<DragOption>(names[i], i * 2, 0);
		System.Func<string> green = () => string.Join(",", names.Where(n => GameObject.Find(n).renderer.material.color == Color.green));
		Host.Frames(1);
		// With nothing saved, CenterOff and D2 are the green defaults.
		Assert.Equal("CenterOff,D2", green());

		// Clicking D3 and then Center saves Drag as 3 and Center as On, and moves the green to
		// those two buttons.
		Host.Click(GameObject.Find("D3"));
		Host.Click(GameObject.Find("Center"));
		Assert.Equal("Center,D3", green());
		Assert.Equal("3", PlayerPrefs.GetString("Drag"));
		Assert.Equal("On", PlayerPrefs.GetString("Center"));
	}
}
