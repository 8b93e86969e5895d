// The start: does Unity's part for the game's scripts. It holds the build list, makes each scene's
// objects in code (named after the script fields that point at them), runs frames of 1/60 s, turns
// typed lines into button clicks and triggers, and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static readonly string[] Levels = { "MainMenu", "CarSelection", "GameMode", "LoadingScene", "LevelSelection",
		"Scene 01", "Scene 02", "Scene 03", "Scene 04", "Scene 05", "scene06", "scene07", "scene08", "FreeMode" };
	static bool prefab;

	public static void Main ()
	{
		Boot ();
		Console.WriteLine (Screen ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			Command (line.Trim ());
			Console.WriteLine (Screen ());
		}
	}
	/// <summary>
	/// Opens build index 0, as the phone does when the game starts.
	/// </summary>
	public static void Boot ()
	{
		Engine.Levels = Levels;
		Engine.MakeLevel = Make;
		Engine.Frame (() => Application.LoadLevel (0));
	}
	/// <summary>
	/// "wait N" runs N frames; "hit TAG" makes the player car enter a trigger tagged TAG; any other
	/// word clicks the button of that name in the open scene. Each click or hit happens in a frame.
	/// </summary>
	public static void Command (string line)
	{
		var words = line.Split (' ');
		var car = GameObject.FindGameObjectWithTag ("PlayerCar");
		if (words.Length == 2 && words [0] == "wait" && int.TryParse (words [1], out var frames)) {
			for (var i = 0; i < frames; i++)
				Engine.Frame ();
			return;
		}
		if (words.Length == 2 && words [0] == "hit" && car != null) {
			var trigger = new GameObject (words [1]) { tag = words [1] }.AddComponent<Collider> ();
			Engine.Frame (() => car.GetComponent<PlayerManager> ().OnTriggerEnter (trigger));
			return;
		}
		var button = Engine.Live ().Select (b => (b, m: b.GetType ().GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
			.FirstOrDefault (p => p.m != null);
		if (button.m == null) {
			Console.WriteLine ("no button or command '" + line + "' here");
			return;
		}
		Engine.Frame (() => button.m.Invoke (button.b, null));
	}
	public static string Screen ()
	{
		var screen = new StringBuilder ("[" + Application.loadedLevel + "] " + Application.loadedLevelName + "\n");
		foreach (var o in Engine.Objects.Where (o => o.activeSelf)) {
			var text = o.GetComponent<Text> ();
			screen.Append ("  " + o.name + (text != null ? ": " + text.text : "") + "\n");
			if (o.GetComponent<floor_rotation> () != null)
				screen.Append ("  floor angle: " + o.transform.rotation.eulerAngles.y + "\n");
		}
		return screen.Append ("  time scale: " + Time.timeScale + ", audio paused: " + AudioListener.pause
			+ ", accelerometer steering: " + RCC_Settings.Instance.useAccelerometerForSteering
			+ ", steering wheel: " + RCC_Settings.Instance.useSteeringWheelForSteering).ToString ();
	}

	static void Make (int level)
	{
		if (level == 0) {
			Wire (Script<MainMenuManager> ()).SoundOn1.SetActive (false);
		} else if (level == 1) {
			var selection = Script<CarSelectionManager> ();
			selection.purchaseRate = Make ("purchaseRate");
			selection.PurchaseRateText = selection.purchaseRate.AddComponent<Text> ();
			Wire (selection);
		} else if (level == 2) {
			Script<GameModeManager> ();
		} else if (level == 3) {
			Wire (Script<LoadingManager> ());
		} else if (level == 4) {
			Wire (Script<LevelSelectionManager> ());
		} else {
			var mission = Script<GameManager> ();
			mission.compactcar = Car ("Compact");
			mission.jeep = Car ("Jeep");
			mission.pickup = Car ("Pickup");
			mission.bmw = Car ("Bmw");
			mission.timer = 120;
			Wire (mission, "playercar", "Checkpoints");
			mission.inst_point.transform.position = new Vector3 (10, 0, 20);
			Wire (Script<CameraManager> ());
			Make ("floor").AddComponent<floor_rotation> ();
		}
	}
	static GameObject Make (string name)
	{
		var o = new GameObject (name);
		if (!prefab)
			Engine.Objects.Add (o);
		return o;
	}
	static T Script<T> () where T : MonoBehaviour, new()
	{
		return Make (typeof (T).Name).AddComponent<T> ();
	}
	/// <summary>
	/// A car prefab tagged PlayerCar, with its PlayerManager and four cameras; it is no scene object.
	/// </summary>
	static GameObject Car (string name)
	{
		prefab = true;
		var car = Make (name);
		car.tag = "PlayerCar";
		Wire (car.AddComponent<PlayerManager> ());
		prefab = false;
		return car;
	}
	/// <summary>
	/// Points each unset GameObject or Text field of a script at a new object of the field's name.
	/// </summary>
	static T Wire<T> (T script, params string[] skip)
	{
		foreach (var f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue (script) == null && !skip.Contains (f.Name)) {
				if (f.FieldType == typeof (GameObject))
					f.SetValue (script, Make (f.Name));
				if (f.FieldType == typeof (Text))
					f.SetValue (script, Make (f.Name).AddComponent<Text> ());
			}
		return script;
	}
}
