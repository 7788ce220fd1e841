// The screens and their rules, driven through the example host's commands as a user types them.
// They share the engine stand-in's static state, so they run one after another and each starts clean.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this constructor resets the static state the
	/// screens read. That state is the saved prefs, the kill count, the level the loading screen
	/// opens and the screen size, and through Host.Start the scene builder and the ads manager.
	/// </summary>
	public GameTests() {
		PlayerPrefs.saved.Clear();
		Status.zombieCount = 0;
		Loading.levelName = "Loading";
		Screen.width = 1280;
		Screen.height = 480;
		Host.Start();
	}

	static void Run(params string[] commands) {
		foreach(string command in commands) Host.Command(command);
	}

	/// <summary>
	/// Each tap is one 1/50 s frame with the button down. The following second of 50 frames lets
	/// the screen finish moving before the asserts.
	/// </summary>
	static void Tap(string name, int times) {
		for(int i = 0; i < times; i++) Run("tap " + name);
		Run("wait 1");
	}

	static bool Active(string name) { return GameObject.Find(name).activeInHierarchy; }

	static string Art(string name) { return GameObject.Find(name).guiTexture.texture.name; }

	/// <summary>
	/// Keeps the order of the given names, so a whole array can be compared.
	/// </summary>
	static string[] ActiveOf(params string[] names) { return names.Where(Active).ToArray(); }

	[Fact]
	public void Weapon_screen_with_nothing_saved_leads_on_from_gun_1() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Run("load UpgradePage", "wait 2", "tap moreGames");
		Assert.Contains("ShowAd MENU", output.ToString());
		Assert.Contains("ShowMoreGames", output.ToString());
		Assert.False(Active("Lock2"));
		Run("tap NextBtn");
		Assert.Equal("MissionSelectPage", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.currentGunActive, -1));
		// Run calls Host.Command without the input loop's catch. If moreGames threw with no ads
		// manager, the test would fail before BackBtn is tapped.
		OBMENOAdsManager.Instance = null;
		Run("load UpgradePage", "wait 2", "tap moreGames", "tap BackBtn");
		Assert.Equal("MenuPage", Application.loadedLevelName);
	}

	[Fact]
	public void Weapon_screen_locks_guns_past_the_saved_count() {
		// With two guns saved, two scrolls reach the third gun, one past the saved count.
		Run("prefs unlockdGuns 2", "load UpgradePage", "wait 2");
		Tap("ScrollNextBtn", 2);
		Assert.True(Active("Lock2"));
		Assert.Equal("gunUnlockMessage[1]", Art("UnlockMessage"));
		Assert.True(GameObject.Find("UnlockMessage").guiTexture.enabled);
		Run("tap NextBtn");
		Assert.Equal("UpgradePage", Application.loadedLevelName);
		Run("tap ScrollPrewBtn");
		Assert.False(Active("Lock2"));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.currentGunActive));
	}

	[Fact]
	public void Weapon_screen_scroll_ends_show_one_gun() {
		string[] infos = { "gun1Info", "gun2Info", "gun3Info", "gun4Info", "gun5Info" };
		Run("load UpgradePage", "wait 2");
		Tap("ScrollNextBtn", 4);
		Assert.Equal(new[]{ "ScrollPrewBtn" }, ActiveOf("ScrollPrewBtn", "ScrollNextBtn"));
		Assert.Equal(new[]{ "gun5Info" }, ActiveOf(infos));
		Assert.Equal("gunTitlesArray[4]", Art("GunTitle"));
		Assert.Equal(-80, GameObject.Find("Guns").transform.position.x);
		Tap("ScrollPrewBtn", 4);
		Assert.Equal(new[]{ "ScrollNextBtn" }, ActiveOf("ScrollPrewBtn", "ScrollNextBtn"));
		Assert.Equal(new[]{ "gun1Info" }, ActiveOf(infos));
		Assert.Equal("gunTitlesArray[0]", Art("GunTitle"));
		Assert.Equal(0, GameObject.Find("Guns").transform.position.x);
	}

	[Fact]
	public void Mission_1_is_open_with_nothing_saved() {
		Run("load MissionSelectPage", "wait 2");
		Assert.False(Active("Lock2"));
		Run("tap BTN_Start");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("level1", Loading.levelName);
		OBMENOAdsManager.Instance = null;
		Run("load MissionSelectPage", "wait 2", "tap moreGames", "tap BackBtn");
		Assert.Equal("UpgradePage", Application.loadedLevelName);
	}

	[Fact]
	public void Missions_past_the_saved_count_do_not_start() {
		Run("prefs TotalUnlockedMissions 2", "load MissionSelectPage", "wait 2");
		Tap("ScrollNextBtn", 2);
		Assert.Equal(new[]{ "Lock2" }, ActiveOf("Lock2", "BTN_Start"));
		// The hidden BTN_Start still gets a tap at its rectangle, and the scene must not change.
		Run("tap BTN_Start");
		Assert.Equal("MissionSelectPage", Application.loadedLevelName);
		Run("tap ScrollPrewBtn", "tap BTN_Start");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("level2", Loading.levelName);
	}

	[Fact]
	public void Mission_row_and_title_follow_the_scroll_to_both_ends() {
		Run("load MissionSelectPage", "wait 2");
		Tap("ScrollNextBtn", 11);
		Assert.Equal(new[]{ "ScrollPrewBtn" }, ActiveOf("ScrollPrewBtn", "ScrollNextBtn"));
		// The first scroll moves the row 1.5 and the next ten move it 20 more, so x is -21.5 at
		// mission 12 and -1.5 back at mission 2.
		Assert.Equal(-21.5f, GameObject.Find("Levels").transform.position.x);
		Assert.Equal("titleImage[11]", Art("Title"));
		Tap("ScrollPrewBtn", 10);
		Assert.Equal(-1.5f, GameObject.Find("Levels").transform.position.x);
		Assert.Equal("titleImage[1]", Art("Title"));
		Tap("ScrollPrewBtn", 1);
		Assert.Equal(new[]{ "ScrollNextBtn" }, ActiveOf("ScrollPrewBtn", "ScrollNextBtn"));
		Assert.Equal(0, GameObject.Find("Levels").transform.position.x);
	}

	[Fact]
	public void Loading_opens_the_named_level_two_seconds_after_it_is_ready_once() {
		Loading.levelName = "level3";
		Run("load Loading", "wait 1.9");
		Assert.Equal("Loading", Application.loadedLevelName);
		GUITexture background = GameObject.Find("menuBg").guiTexture;
		Assert.Equal(new Rect(0, 0, 1280, 480), background.pixelInset);
		Assert.Equal(1, background.color.a);
		Run("wait 0.2");
		Assert.Equal("level3", Application.loadedLevelName);
		GameObject target = GameObject.Find("ZombieTarget");
		// Three more seconds with the same ZombieTarget show the level was loaded only once.
		Run("wait 3");
		Assert.Same(target, GameObject.Find("ZombieTarget"));
	}

	[Fact]
	public void Level_completes_two_seconds_after_the_kill_target() {
		// The host gives each level a target of 10 kills, so 9 must not complete it.
		Run("load level1", "kills 9", "wait 3");
		Assert.Equal("level1", Application.loadedLevelName);
		Run("kills 10", "wait 1.9");
		Assert.Equal("level1", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("LevelCompletePage", Application.loadedLevelName);
	}

	[Fact]
	public void Textures_and_planes_scale_with_the_screen() {
		guiControl.buttoncalculations(128, 64, 1280, 480);
		Assert.Equal(10, guiControl.ydashval);
		Assert.Equal(20, guiControl.zval);
		// Twice the 1280x480 reference in both directions turns a 128x64 texture into 256x128.
		// ScaleController.scaledRect(10, 20, 128, 64) gives (20, 40, 256, 128).
		Run("screen 2560 960", "load UpgradePage", "wait 0.1");
		Assert.Equal(new Rect(0, 0, 256, 128), GameObject.Find("UnlockMessage").guiTexture.pixelInset);
		Assert.Equal(new Rect(0, 0, 256, 128), GameObject.Find("BackBtn").guiTexture.pixelInset);
		Assert.Equal(new Rect(20, 40, 256, 128), ScaleController.scaledRect(10, 20, 128, 64));
		// 1920/480 is an aspect of 4 against about 2.67 for 1280/480, so the plane's x scale of 1
		// becomes 1.5, compared to five decimal places.
		Run("screen 1920 480", "load level1", "wait 0.1");
		Assert.Equal(1.5f, GameObject.Find("Plane").transform.localScale.x, 5);
	}
}
