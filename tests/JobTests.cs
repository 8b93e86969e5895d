/*
 * Drives the game scripts through the example host as a player would. Each test boots at the main
 * menu, issues the same typed commands Program.Command accepts, and then checks the live scene
 * through Engine.Objects, PlayerPrefs, Time.timeScale, AudioListener and the lines printed to the
 * console. The helpers below read active object names, Text values and counts of printed lines.
 * ThroughLoading and ToLevel01 replay the common routes between scenes. Each click or trigger runs
 * in its own frame, so a scene load asked for by a click has already happened when Run returns.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics and PlayerPrefs, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, run as the example joins the scripts: its scenes, frames, clicks
/// and triggers. Each test starts the game on a PlayerPrefs file of its own.
/// </summary>
public class JobTests : IDisposable {
	/// <summary>
	/// Collects everything written to Console so Printed can count ad and OpenURL lines; each test
	/// instance has its own writer, so counts start at zero.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public JobTests ()
	{
		// A fresh temporary file starts each test with no saved keys, since an empty file reads as
		// an empty dictionary; Dispose deletes it.
		PlayerPrefs.File = Path.GetTempFileName ();
		Console.SetOut (output);
		// Boot loads build index 0 within its frame, so every test begins in MainMenu.
		Program.Boot ();
	}
	public void Dispose ()
	{
		File.Delete (PlayerPrefs.File);
	}

	static void Run (params string[] lines)
	{
		foreach (var line in lines)
			Program.Command (line);
	}
	static bool Shown (string name)
	{
		// Prefab cars are kept out of Engine.Objects, so only scene objects and clones count; an
		// inactive object reads as not shown.
		return Engine.Objects.Any (o => o.name == name && o.activeSelf);
	}
	static string Text (string name)
	{
		// Throws if no object has the name, and fails on a null component if the object has no
		// Text.
		return Engine.Objects.First (o => o.name == name).GetComponent<Text> ().text;
	}
	int Printed (string line)
	{
		// Counts whole trimmed lines, so a message printed twice gives 2, which lets tests assert
		// that something happened exactly once.
		return output.ToString ().Split ('\n').Count (l => l.Trim () == line);
	}
	static void ThroughLoading (int index)
	{
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		// 180 frames of 1/60 s are three seconds of game time at time scale 1.
		Run ("wait 180");
		Assert.Equal (index, Application.loadedLevel);
	}
	static void ToLevel01 ()
	{
		// Route: MainMenu, CarSelection, GameMode, LevelSelection, then LoadingScene, whose three
		// seconds lead into build index 5.
		Run ("play", "NextScene", "CareerMode", "level01", "wait 180");
		Assert.Equal ("Scene 01", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsPanelShowsThenHides ()
	{
		Assert.False (Shown ("SettingPanel"));
		Run ("Setting");
		Assert.True (Shown ("SettingPanel"));
		Run ("Cancel");
		Assert.False (Shown ("SettingPanel"));
	}

	[Fact]
	public void SoundChoiceSwapsIconsAndIsKeptOverARestart ()
	{
		foreach (var off in new[] { true, false }) {
			Run (off ? "SoundOff" : "SoundOn");
			// Each choice is checked in the running game and again after Program.Boot, which
			// reloads the menu from the same PlayerPrefs file.
			for (var start = 0; start < 2; start++) {
				Assert.Equal (off, AudioListener.pause);
				Assert.Equal (off, Shown ("SoundOn1"));
				Assert.Equal (!off, Shown ("SoundOff1"));
				// The saved key is 2 for sound off and 1 for sound on.
				Assert.Equal (off ? 2 : 1, PlayerPrefs.GetInt ("sound"));
				// Flipping pause before rebooting shows that the menu restores the saved choice
				// rather than keeping the old static value.
				AudioListener.pause = !off;
				Program.Boot ();
			}
		}
	}

	[Fact]
	public void PrivacyPolicyOpensItsAddress ()
	{
		Run ("PrivacyPolicybtn");
		Assert.Equal (1, Printed ("OpenURL: http://www.studio.example/games/privacypolicy.html"));
	}

	[Fact]
	public void PlayOpensCarSelection ()
	{
		Run ("play");
		Assert.Equal ("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LastRewardIsAddedToTheCoinsOnce ()
	{
		PlayerPrefs.SetInt ("coins1", 700);
		PlayerPrefs.SetInt ("coinscore", 500);
		Run ("play");
		Assert.Equal (" Coins : $ 1200", Text ("coinstext"));
		Assert.Equal (0, PlayerPrefs.GetInt ("coinscore"));
		Run ("Back", "wait 180", "play");
		Assert.Equal (1200, PlayerPrefs.GetInt ("coins1"));
	}

	[Fact]
	public void BrowsingWrapsBothWaysAndShowsLockOrSelect ()
	{
		Run ("play");
		var selection = Engine.Objects.Select (o => o.GetComponent<CarSelectionManager> ()).First (s => s != null);
		string[] models = { "Compact", "Jeep", "PickUp", "Bmw" };
		// Compact has no price and never shows as locked; the other three show these price strings
		// while unbought.
		string[] prices = { null, "$ 1000", "$ 1500", "$ 2000" };
		foreach (var step in new[] { "NextCar", "NextCar", "NextCar", "NextCar", "Prevcar", "Prevcar" }) {
			// Prevcar is treated as adding 3 modulo 4, so from index 0 it goes to 3, and NextCar
			// from 3 wraps to 0.
			var expected = (selection.indexno + (step == "NextCar" ? 1 : 3)) % 4;
			Run (step);
			Assert.Equal (expected, selection.indexno);
			Assert.True (Shown (models [expected]));
			Assert.Equal (1, models.Count (Shown));
			var locked = prices [expected] != null;
			Assert.Equal (locked, Shown ("Lockimage"));
			Assert.Equal (locked, Shown ("purchaseRate"));
			Assert.Equal (locked, Shown ("Purchasebtn"));
			Assert.Equal (!locked, Shown ("Selectbtn"));
			if (locked)
				Assert.Equal (prices [expected], Text ("purchaseRate"));
		}
	}

	[Fact]
	public void BuyingTakesThePriceAndTooFewCoinsChangeNothing ()
	{
		PlayerPrefs.SetInt ("coins1", 1200);
		Run ("play", "NextCar", "PurchaseCar");
		Assert.Equal (200, PlayerPrefs.GetInt ("coins1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("jeep_purchased"));
		Assert.True (Shown ("Selectbtn"));
		Assert.Equal (" Coins : $ 200", Text ("coinstext"));
		// The pickup at 1500 costs more than the 200 left, so the coins and its purchased key stay
		// unchanged.
		Run ("NextCar", "PurchaseCar");
		Assert.Equal (200, PlayerPrefs.GetInt ("coins1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("pickup_purchased"));
		Assert.True (Shown ("Lockimage"));
	}

	[Fact]
	public void SelectedCarIsTheOneTheMissionSpawns ()
	{
		PlayerPrefs.SetInt ("bmw_purchased", 1);
		// From index 0, Prevcar wraps to 3, the Bmw, which the preset bmw_purchased key lets
		// SelectCar choose.
		Run ("play", "Prevcar", "SelectCar");
		Assert.Equal (new[] { 0, 0, 0, 1 }, new[] { "Compact", "Jeep", "Pickup", "Bmw" }.Select (PlayerPrefs.GetInt));
		Run ("NextScene", "FreeRide");
		Assert.Equal ("FreeMode", Application.loadedLevelName);
		// Single also shows that only one PlayerCar is live: the clone, since the prefabs are not
		// scene objects.
		Assert.Equal ("Bmw(Clone)", Engine.Objects.Single (o => o.tag == "PlayerCar").name);
	}

	[Fact]
	public void CarSelectionLeadsOnToGameModeOrBackToTheMenu ()
	{
		Run ("play", "NextScene");
		Assert.Equal ("GameMode", Application.loadedLevelName);
		Program.Boot ();
		Run ("play", "Back");
		ThroughLoading (0);
	}

	[Fact]
	public void GameModeOpensLevelsFreeRideOrTheMenu ()
	{
		Run ("play", "NextScene", "CareerMode");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Run ("Back", "wait 180", "play", "NextScene", "Back");
		ThroughLoading (0);
		Run ("play", "NextScene", "FreeRide");
		Assert.Equal ("FreeMode", Application.loadedLevelName);
	}

	[Fact]
	public void LevelUnlocksOnlyWhenTheOneBeforeIsCompleteAndOpensThroughLoading ()
	{
		Run ("play", "NextScene", "CareerMode");
		Assert.True (Shown ("level02L"));
		ToLevel01 ();
		// Completing level 1 and pressing Next returns through loading to LevelSelection, where
		// level02L should be gone and level03L still shown.
		Run ("hit Finishcube", "Next", "wait 180");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.False (Shown ("level02L"));
		Assert.True (Shown ("level03L"));
		PlayerPrefs.SetInt ("L7", 1);
		// One frame gives the level selection scripts an Update after L7 was set outside any
		// click.
		Run ("wait 1");
		Assert.False (Shown ("level08L"));
		Run ("level08");
		// Build index 12 is scene08 in Program.Levels.
		ThroughLoading (12);
	}

	[Fact]
	public void LoadingScreenWaitsThreeSecondsOfGameTime ()
	{
		Run ("play", "NextScene", "CareerMode", "level01");
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.True (Shown ("LoadingPanel"));
		Assert.Equal (1, Printed ("Ad: show interstitial A U H"));
		// 178 frames leave LoadingScene open; two more, 180 in all, load Scene 01 at build index
		// 5.
		Run ("wait 178");
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Run ("wait 2");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void MissionStartsWithPanelsHiddenAndTheCarAtTheSpawnPoint ()
	{
		ToLevel01 ();
		foreach (var panel in new[] { "PausePanel", "FailPanel", "CompletePanel", "Controlpanel" })
			Assert.False (Shown (panel));
		var car = GameObject.FindGameObjectWithTag ("PlayerCar");
		Assert.Equal ("Compact(Clone)", car.name);
		Assert.Equal (new Vector3 (10, 0, 20), car.transform.position);
	}

	[Fact]
	public void TimerCountsDownWithoutShowingSixtyAndFailsAtZero ()
	{
		ToLevel01 ();
		Assert.Equal ("TIMER: 1 :59", Text ("timertext"));
		while (!Shown ("FailPanel")) {
			// The text is checked on every frame before waiting, so the minute rollover must never
			// show 60 seconds.
			Assert.DoesNotContain (":60", Text ("timertext"));
			Run ("wait 1");
		}
		Assert.Equal (0.001f, Time.timeScale);
	}

	[Fact]
	public void FinishCompletesTheLevelAndRewardsOnce ()
	{
		ToLevel01 ();
		Run ("hit Finishcube", "wait 5");
		Assert.True (Shown ("CompletePanel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("L1"));
		Assert.Equal (500, PlayerPrefs.GetInt ("coinscore"));
		Assert.Equal (1, Printed ("Ad: show HeyZap interstitial"));
		Assert.Equal (0.001f, Time.timeScale);
	}

	[Fact]
	public void FloorFailsTheMissionAndDropsTheReward ()
	{
		ToLevel01 ();
		PlayerPrefs.SetInt ("coinscore", 500);
		Run ("hit floor", "wait 5");
		Assert.True (Shown ("FailPanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("coinscore"));
		Assert.Equal (1, Printed ("Ad: show HeyZap interstitial"));
		Assert.Equal (0.001f, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesWithOneAdAndResumes ()
	{
		ToLevel01 ();
		Run ("Pause", "wait 5");
		Assert.True (Shown ("PausePanel"));
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal (1, Printed ("Ad: show Unity interstitial"));
		// Earlier scenes may already have printed removals, so the test compares against this
		// count and expects exactly one more on resume.
		var removed = Printed ("Ad: remove medium banner bottom right");
		Run ("Pause");
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (removed + 1, Printed ("Ad: remove medium banner bottom right"));
	}

	[Fact]
	public void MissionRestartsOrLeavesThroughLoading ()
	{
		ToLevel01 ();
		Run ("hit floor", "Restart");
		Assert.Equal ("Scene 01", Application.loadedLevelName);
		Assert.False (Shown ("FailPanel"));
		Run ("MainMenu");
		ThroughLoading (0);
		ToLevel01 ();
		Run ("Next");
		ThroughLoading (4);
	}

	[Fact]
	public void SteeringChoiceSetsTheControllerAndResumes ()
	{
		ToLevel01 ();
		// The third choice turns both steering switches off.
		foreach (var (choice, tilt, wheel) in new[] { ("mobiletilt", true, false), ("steering", false, true), ("LR_btn_func", false, false) }) {
			Run ("Control");
			Assert.True (Shown ("Controlpanel"));
			Assert.Equal (0.001f, Time.timeScale);
			Run (choice);
			Assert.Equal (tilt, RCC_Settings.Instance.useAccelerometerForSteering);
			Assert.Equal (wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
			Assert.False (Shown ("Controlpanel"));
			Assert.Equal (1f, Time.timeScale);
		}
	}

	[Fact]
	public void CamerasShowOneAtATime ()
	{
		ToLevel01 ();
		string[] car = { "CamRcc", "Topcam", "LeftCam", "RightCam" };
		Assert.Equal (new[] { "CamRcc" }, car.Where (Shown));
		// Starting from CamRcc, the fourth camchange wraps past RightCam back to CamRcc and the
		// fifth reaches Topcam again.
		foreach (var shown in new[] { "Topcam", "LeftCam", "RightCam", "CamRcc", "Topcam" }) {
			Run ("camchange");
			Assert.Equal (new[] { shown }, car.Where (Shown));
		}
		string[] manager = { "RCC_cam", "Top_cam", "Left_cam", "Right_cam" };
		// The manager's four cameras are switched by named buttons rather than by cycling.
		foreach (var (button, shown) in new[] { ("Top_Camera", "Top_cam"), ("Left_Camera", "Left_cam"), ("Right_Camera", "Right_cam"), ("RCC_Camera", "RCC_cam") }) {
			Run (button);
			Assert.Equal (new[] { shown }, manager.Where (Shown));
		}
	}

	[Fact]
	public void FloorTurnsOneDegreeAFrame ()
	{
		Run ("play", "NextScene", "FreeRide");
		var floor = Engine.Objects.First (o => o.name == "floor").transform;
		var angle = floor.rotation.eulerAngles.y;
		// Ten frames should add exactly ten degrees about y.
		Run ("wait 10");
		Assert.Equal (angle + 10, floor.rotation.eulerAngles.y);
	}
}
