/*
 * Stands in for Unity's player so the game's scripts can run from typed lines. Start gives
 * SceneManager the build order and the Build callback, asks for scene 0 and runs one frame so that
 * load completes. Type turns each line into timed frames, a collision broadcast, a load request or
 * a broadcast message, and then runs one more frame unless the line was a wait. Screen describes
 * the active objects in SceneManager.objects. Build creates each scene's objects and sets the
 * script fields that point to them, leaving some objects inactive for the scripts to show later.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What Unity's player and the scene files do: the build order, each scene's objects with the
/// fields the scripts use, and typed lines turned into button clicks, collisions, waits and loads.
/// </summary>
public static class Player {

	public static readonly string[] BuildOrder = { "MainMenu", "Showroom", "LevelSelection", "Level1", "Level2" };

	public static void Start ()
	{
		SceneManager.scenes = BuildOrder;
		SceneManager.build = Build;
		Time.timeScale = 1f;
		// This only records the request; the frame on the next line carries it out. Before that
		// frame loadedLevel is -1, and Screen would index BuildOrder out of range.
		Application.LoadLevel (0);
		SceneManager.Frame (0.1f);
	}

	// "hit TAG", "wait SECONDS", "load NAME", or a public method's name, as a button wired to it.
	public static void Type (string line)
	{
		// A count of 2 keeps everything after the first space as one argument, so "hit Traffic
		// Car" gives "Traffic Car". A blank line leaves words[0] empty and only runs a frame.
		var words = line.Trim ().Split (' ', 2);
		if (words [0] == "wait") {
			// Each frame is 0.1 s, so the seconds are scaled by 10 and rounded: "wait 1.1" runs 11
			// frames, and "wait 0.04" runs none. The invariant culture makes "1.1" parse the same
			// under every locale.
			for (int frames = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) * 10); frames > 0; frames--)
				SceneManager.Frame (0.1f);
			return;
		}
		if (words [0] == "hit") {
			// Find sees only active objects. When none matches, a new object is made with the
			// argument as both name and tag, and it stays in the scene until the next load.
			var other = GameObject.Find (words [1]) ?? new GameObject (words [1]) { tag = words [1] };
			SceneManager.Broadcast ("OnCollisionEnter", new Collision { transform = other.transform });
		} else if (words [0] == "load")
			Application.LoadLevel (words [1]);
		else if (words [0] != "")
			SceneManager.Broadcast (words [0]);
		// Running this frame lets a requested load complete and lets Start and Update react before
		// Screen is printed.
		SceneManager.Frame (0.1f);
	}

	// The scene, then its active objects: a Text with its text, a lit Light with its range, the orbiting object where it is.
	public static string Screen ()
	{
		// This relies on SceneManager.scenes being BuildOrder, so that loadedLevel indexes the
		// same array.
		return "[" + BuildOrder [Application.loadedLevel] + "] " + string.Join (", ", SceneManager.objects.Where (o => o.activeSelf).Select (o =>
			o.name + (o.GetComponent<Text> () != null ? "=\"" + o.GetComponent<Text> ().text + "\"" : "")
			+ (o.GetComponent<Light> () != null && o.GetComponent<Light> ().enabled ? " range " + o.GetComponent<Light> ().range : "")
			+ (o.GetComponent<MainMenu2> () != null ? " at " + o.transform.position : "")));
	}

	/// <summary>
	/// The GameObject constructor adds the object to SceneManager.objects. Creation order is
	/// therefore the order in which scripts get messages and Screen lists objects.
	/// </summary>
	static GameObject Obj (string name, bool active = true)
	{
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name) where T : Component, new() { return Obj (name).AddComponent<T> (); }

	/// <summary>
	/// Names get the suffixes 1 to 4, as in Bus1 to Bus4, and every object starts active.
	/// </summary>
	static GameObject[] Four (string name) { return Enumerable.Range (1, 4).Select (k => Obj (name + k)).ToArray (); }

	/// <summary>
	/// SceneManager.Frame calls this after clearing the old scene's objects. LevelSelection matches
	/// no branch, so it gets no objects.
	/// </summary>
	static void Build (string scene)
	{
		if (scene == "MainMenu") {
			var orbit = Add<MainMenu2> ("Camera");
			orbit.center = Obj ("Center").transform;
			orbit.transform.position = new Vector3 (3f, 0f, 1f);
		} else if (scene == "Showroom") {
			var showroom = Add<VehicleSelection> ("Showroom");
			showroom.Buses = Four ("Bus");
			showroom.Suspension = Four ("Suspension");
			showroom.NotHaveMoney = Obj ("NotHaveMoney", false);
			showroom.HaveMoney = Obj ("HaveMoney", false);
			showroom.next = Obj ("next");
			showroom.pre = Obj ("pre");
			showroom.select = Obj ("select");
			showroom.t = Add<Text> ("Score");
		} else if (scene.StartsWith ("Level") && scene != "LevelSelection") {
			var panel = Obj ("ChallanObj", false);
			panel.AddComponent<Animation> ();
			var fine = Add<Text> ("ChallanText");
			var exp = Add<Text> ("Exp");
			var buses = Add<BusActive> ("Buses");
			buses.Bus2 = Bus ("Bus2", panel, fine, exp);
			buses.Bus3 = Bus ("Bus3", panel, fine, exp);
			buses.Bus5 = Bus ("Bus5", panel, fine, exp);
			buses.Bus6 = Bus ("Bus6", panel, fine, exp);

			var canvas = Add<CanvasScript> ("Canvas");
			canvas.ObjectiveDia = Obj ("ObjectiveDia");
			canvas.InputPanelDia = Obj ("InputPanelDia");
			canvas.PauseDia = Obj ("PauseDia");
			canvas.LevelFailDia = Obj ("LevelFailDia");
			canvas.LevelScore = Add<Text> ("LevelScore");
			canvas.TotalScore = Add<Text> ("TotalScore");
			canvas.LevelSuccessDia = Obj ("LevelSuccessDia");
			canvas.LevelScoreCmplt = Add<Text> ("LevelScoreCmplt");
			canvas.TotalScoreCmplt = Add<Text> ("TotalScoreCmplt");
			canvas.time = Add<Text> ("time");
			// Level1 gets a 60 s countdown and every other level gets 90 s.
			canvas.levelTime = scene == "Level1" ? 60f : 90f;
			canvas.FrontLight1 = Add<Light> ("FrontLight1");
			canvas.FrontLight2 = Add<Light> ("FrontLight2");
			canvas.LeftLight = Obj ("LeftLight");
			canvas.RightLight = Obj ("RightLight");
		}
	}

	/// <summary>
	/// Each bus gets its own ChallanScript object, but all four share one panel, fine text and Exp
	/// text.
	/// </summary>
	static GameObject Bus (string name, GameObject panel, Text fine, Text exp)
	{
		var challan = Add<ChallanScript> (name);
		challan.ChallanObj = panel;
		challan.ChallanText = fine;
		challan.Exp = exp;
		return challan.gameObject;
	}
}
