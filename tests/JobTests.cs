/*
 * Drives the example the way a user would: each test restarts the player and checks screen
 * objects, texts, lights and PlayerPrefs after typed lines. The engine's state is static, so
 * PlayerPrefs values carry over from test to test, and each test sets the keys it reads. Time.time
 * also keeps growing across tests, while each load clears objects and pending timers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job, through the example's scenes: each starts the player afresh and types lines as a user would.
public class JobTests {

	/// <summary>
	/// Player.Start reloads MainMenu but does not reset PlayerPrefs.
	/// </summary>
	public JobTests () { Player.Start (); }

	/// <summary>
	/// Because Find skips inactive objects, false means the object is either absent or hidden.
	/// </summary>
	static bool Shown (string name) { return GameObject.Find (name) != null; }
	/// <summary>
	/// This throws when the object is inactive, because Find then returns null.
	/// </summary>
	static string Text (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }
	static Light Light (string name) { return GameObject.Find (name).GetComponent<Light> (); }

	static void Type (params string[] lines)
	{
		foreach (var line in lines)
			Player.Type (line);
	}

	[Fact]
	public void MenuObjectOrbitsItsCentreAtTheRadius ()
	{
		var start = GameObject.Find ("Camera").transform.position;
		// Build places the camera at (3, 0, 1), about 3.16 from the centre. The test expects it to
		// sit at radius 2 once the first frame has run.
		Assert.Equal (2f, start.magnitude, 3);
		Type ("wait 1");
		var end = GameObject.Find ("Camera").transform.position;
		Assert.Equal (2f, end.magnitude, 3);
		// The dot product divided by 2·2 = 4 gives the cosine of the angle between the two
		// positions. 1 s is 10 frames, and the angle is expected to be 80°. Acos only reaches
		// 180°, so this measures separation, not total travel.
		Assert.Equal (80.0, Math.Acos ((start.x * end.x + start.y * end.y + start.z * end.z) / 4) * 180 / Math.PI, 1);
	}

	static void ShowsOnly (int bus)
	{
		for (int k = 1; k <= 4; k++) {
			Assert.Equal (k == bus, Shown ("Bus" + k));
			Assert.Equal (k == bus, Shown ("Suspension" + k));
		}
	}

	[Fact]
	public void ShowroomShowsOneBusAtATimeAndWraps ()
	{
		// The score is set before the load so the showroom reads it when it starts.
		PlayerPrefs.SetInt ("TotalScore", 350);
		Type ("load Showroom");
		ShowsOnly (1);
		Assert.Equal ("350 $", Text ("Score"));
		// Pre from the first bus wraps to the fourth, and Next from the fourth wraps back to the
		// first.
		Type ("Pre");
		ShowsOnly (4);
		Type ("Next");
		ShowsOnly (1);
		Type ("Next");
		ShowsOnly (2);
	}

	[Fact]
	public void FirstBusIsFreeAndOthersAreBoughtOncePerVisit ()
	{
		PlayerPrefs.SetInt ("TotalScore", 700);
		// Selecting the first bus loads LevelSelection (index 2) and charges nothing.
		Type ("load Showroom", "SelectVehicle");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("BusActive"));
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalScore"));

		Type ("load Showroom", "Next", "SelectVehicle");
		// Bus 2 costs 700 − 100 = 600.
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("BusActive"));
		Assert.True (Shown ("HaveMoney"));
		Assert.False (Shown ("select"));
		Type ("OkBut");
		Assert.False (Shown ("HaveMoney"));
		Assert.True (Shown ("next") && Shown ("pre") && Shown ("select"));
		// A second select in the same visit shows HaveMoney again without charging.
		Type ("SelectVehicle");
		Assert.True (Shown ("HaveMoney"));
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalScore"));
		Type ("OkBut2");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void TooLittleMoneyShowsNotHaveMoneyAndChargesNothing ()
	{
		// 599 is one short of the 600 that bus 2 costs.
		PlayerPrefs.SetInt ("TotalScore", 599);
		Type ("load Showroom", "Next", "SelectVehicle");
		Assert.True (Shown ("NotHaveMoney"));
		Assert.False (Shown ("HaveMoney"));
		Assert.Equal (599, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BusActive"));
		Type ("OkBut", "BackBtn");
		Assert.Equal (0, Application.loadedLevel);

		// What a purchase spends is gone for the next bus in the same visit.
		PlayerPrefs.SetInt ("TotalScore", 1000);
		Type ("load Showroom", "Next", "SelectVehicle", "OkBut", "Next", "SelectVehicle");
		Assert.True (Shown ("NotHaveMoney"));
		// 1000 − 600 leaves 400, which is expected to be too little for bus 3.
		Assert.Equal (400, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void LevelActivatesOnlyTheChosenBus ()
	{
		// Going by the order Build wires them (Bus2, Bus3, Bus5, Bus6), a value of 3 is expected
		// to show Bus5.
		PlayerPrefs.SetInt ("BusActive", 3);
		Type ("load Level1");
		Assert.True (Shown ("Bus5"));
		Assert.False (Shown ("Bus2") || Shown ("Bus3") || Shown ("Bus6"));
		// 0 is what a key never saved reads.
		PlayerPrefs.SetInt ("BusActive", 0);
		Type ("load Level1");
		Assert.False (Shown ("Bus2") || Shown ("Bus3") || Shown ("Bus5") || Shown ("Bus6"));
	}

	[Fact]
	public void CountdownWaitsForTheObjectiveThenFailsBelowZero ()
	{
		PlayerPrefs.SetInt ("TotalScore", 40);
		// "wait 2" is 20 frames. The clock still reads 59 because the countdown waits while the
		// objective dialog is up.
		Type ("load Level1", "wait 2");
		Assert.True (Shown ("ObjectiveDia"));
		Assert.Equal ("59", Text ("time"));
		Type ("ButtonOk", "wait 2");
		Assert.False (Shown ("ObjectiveDia"));
		Assert.True (Shown ("InputPanelDia"));
		Assert.Equal ("57", Text ("time"));
		Assert.False (Shown ("LevelFailDia"));
		// After 57 more seconds the clock reaches 0, and "wait 58" carries it below zero. A
		// failure leaves TotalScore at 40 and shows a level score of 0.
		Type ("wait 58");
		Assert.True (Shown ("LevelFailDia"));
		Assert.Equal ("0", Text ("LevelScore"));
		Assert.Equal ("40", Text ("TotalScore"));
	}

	[Fact]
	public void SuccessPaysOnceAndNotAfterAFailure ()
	{
		PlayerPrefs.SetInt ("TotalScore", 100);
		PlayerPrefs.SetInt ("LockLevels", 2);
		// The second DiaSuccess must not pay again: 100 + 200 = 300, and LockLevels goes from 2 to
		// 3.
		Type ("load Level1", "ButtonOk", "DiaSuccess", "DiaSuccess");
		Assert.True (Shown ("LevelSuccessDia"));
		Assert.Equal ("300", Text ("TotalScoreCmplt"));
		Assert.Equal (300, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LockLevels"));

		// A DiaFailed before DiaSuccess stops the success dialog and the payment.
		Type ("ButtonRestart", "ButtonOk", "DiaFailed", "DiaSuccess");
		Assert.False (Shown ("LevelSuccessDia"));
		Assert.Equal (300, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LockLevels"));
	}

	[Fact]
	public void PauseStopsTimeAndAlternatesTheInterstitial ()
	{
		PlayerPrefs.SetInt ("Lsss", 0);
		// The clock stays at 59 through 2 s of pause, and Lsss goes from 0 to 1.
		Type ("load Level1", "ButtonOk", "PauseButton", "wait 2");
		Assert.True (Shown ("PauseDia"));
		Assert.Equal ("59", Text ("time"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Lsss"));
		Type ("ButtonResume", "wait 2");
		Assert.False (Shown ("PauseDia"));
		Assert.Equal ("57", Text ("time"));
		Type ("PauseButton");
		// A second pause turns Lsss back to 0, so the two values alternate.
		Assert.Equal (0, PlayerPrefs.GetInt ("Lsss"));
	}

	[Fact]
	public void RestartReloadsNextLoadsTheFollowingLevelBackTheMenu ()
	{
		PlayerPrefs.SetInt ("Lagsss", 0);
		Type ("load Level1", "ButtonOk", "ButtonRestart");
		// Index 3 is Level1 and index 4 is Level2, counting from BuildOrder.
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Shown ("ObjectiveDia"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Lagsss"));
		Type ("ButtonRestart");
		Assert.Equal (0, PlayerPrefs.GetInt ("Lagsss"));
		Type ("ButtonNext");
		Assert.Equal (4, Application.loadedLevel);
		Type ("ButtonBack");
		Assert.Equal (0, Application.loadedLevel);
		// Back from a frozen dialog still lets the menu orbit.
		var before = GameObject.Find ("Camera").transform.position;
		Type ("wait 1");
		Assert.NotEqual (before.x, GameObject.Find ("Camera").transform.position.x);
	}

	[Fact]
	public void FrontLightsStepOffThirtyFifteenOff ()
	{
		// Lights start enabled with range 10. The first press turns both off, the next sets range
		// 30, the next range 15, and the fourth turns them off again.
		Type ("load Level1", "FrontLightsOnOff");
		Assert.False (Light ("FrontLight1").enabled || Light ("FrontLight2").enabled);
		Type ("FrontLightsOnOff");
		Assert.True (Light ("FrontLight1").enabled && Light ("FrontLight2").enabled);
		Assert.Equal (30f, Light ("FrontLight2").range);
		Type ("FrontLightsOnOff");
		Assert.Equal (15f, Light ("FrontLight1").range);
		Type ("FrontLightsOnOff");
		Assert.False (Light ("FrontLight1").enabled || Light ("FrontLight2").enabled);
	}

	[Fact]
	public void IndicatorsClearEachOtherAndNeutralTogglesBoth ()
	{
		// Each turn hides the other indicator. Neutral shows both, and a second Neutral hides
		// both.
		Type ("load Level1", "RightTurn", "LeftTurn");
		Assert.True (Shown ("LeftLight") && !Shown ("RightLight"));
		Type ("RightTurn");
		Assert.True (!Shown ("LeftLight") && Shown ("RightLight"));
		Type ("ButtonNeutral");
		Assert.True (Shown ("LeftLight") && Shown ("RightLight"));
		Type ("ButtonNeutral");
		Assert.False (Shown ("LeftLight") || Shown ("RightLight"));
	}

	[Fact]
	public void EachScreenshotTakesTheNextNumber ()
	{
		PlayerPrefs.SetInt ("CaptureScreen", 5);
		Type ("load Level1", "CaptureScreen", "CaptureScreen");
		// Each capture raises the stored counter by one, so 5 becomes 7.
		Assert.Equal (7, PlayerPrefs.GetInt ("CaptureScreen"));
	}

	[Fact]
	public void HittingHurdlesAndTrafficFinesTheScore ()
	{
		PlayerPrefs.SetInt ("TotalScore", 100);
		PlayerPrefs.SetInt ("BusActive", 1);
		// No active TrafficCar exists, so Type creates one with that tag before broadcasting the
		// collision.
		Type ("load Level1", "ButtonOk", "hit TrafficCar");
		Assert.True (Shown ("ChallanObj"));
		Assert.Equal ("- 50 $", Text ("ChallanText"));
		Type ("hit Hardle", "hit Tree");
		// The fines total 100 − 30 = 70, so Hardle and Tree together cost 20 after the first 50.
		Assert.Equal (30, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal ("-70", Text ("Exp"));
		// The fine panel is still shown at 1.1 s and expected to be gone by 1.3 s.
		Type ("wait 1.1");
		Assert.True (Shown ("ChallanObj"));
		Type ("wait 0.2");
		Assert.False (Shown ("ChallanObj"));
	}
}
