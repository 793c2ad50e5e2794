// The host's part of Unity's player on an 873x407 touch screen: the frames, and the commands that touch, tilt,
// press a key, wait and look at the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Game {

	/// <summary>
	/// Fixes the screen at 873x407 pixels, the numbers GetScreenRect multiplies transform positions
	/// by, and points persistentDataPath at the given folder, which is created first so saving into
	/// it can work.
	/// </summary>
	public static void Start(string saveFolder) {
		Screen.width = 873;
		Screen.height = 407;
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		Input.acceleration = new Vector3();
		// Engine.Start below removes all objects from any earlier start, so whatever this static
		// held from then is dropped first.
		GameData.obj = null;
		// The order of the builders gives the level numbers 0 to 3 that Application.LoadLevel
		// uses. The single Frame then runs Start on the menu's scripts before any command arrives.
		Engine.Start(Levels.MainMenu, Levels.Garage, Levels.Loading, Levels.Race);
		Engine.Frame();
	}

	public static void Run(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float number = 0;
		// numbered needs a last word that parses in the invariant culture, so "hold Throttle 1.5"
		// holds for 1.5 s and "1,5" is refused. The length check keeps a lone command word from
		// counting as its own number.
		bool numbered = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		KeyCode key;
		if (words.Length == 0)
			return;
		if (words[0] == "look" && words.Length == 1)
			Look();
		else if (words[0] == "tap" && words.Length == 2)
			Hold(words[1], 0);
		else if (words[0] == "hold" && words.Length == 3 && numbered)
			Hold(words[1], number);
		else if (words[0] == "wait" && words.Length == 2 && numbered)
			Frames(number);
		else if (words[0] == "tilt" && words.Length == 2 && numbered)
			Input.acceleration = new Vector3(number, 0, 0);
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key) && key != KeyCode.None) {
			// The key is down for exactly one frame, so Input.GetKeyDown reports it once.
			Input.keyDown = key;
			Engine.Frame();
			Input.keyDown = KeyCode.None;
		}
		else
			Console.WriteLine("unknown command: " + line);
	}

	// A touch begins at the centre of the named object's GUITexture, stays that long, and ends there.
	static void Hold(string name, float seconds) {
		GameObject target = GameObject.Find(name);
		GUITexture texture = target ? target.GetComponent<GUITexture>() : null;
		if (!texture) {
			Console.WriteLine("nothing to touch named " + name);
			return;
		}
		Vector2 at = texture.GetScreenRect().center;
		Touch(at, TouchPhase.Began);
		// Each frame is 0.02 s. "hold X 1" gives a Began frame, 50 Stationary frames and an Ended
		// frame, while tap gives only Began and Ended.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Touch(at, TouchPhase.Stationary);
		Touch(at, TouchPhase.Ended);
		// One last frame with no touches, so scripts see that the touch is gone.
		Input.touches = new Touch[0];
		Engine.Frame();
	}

	static void Touch(Vector2 at, TouchPhase phase) {
		Input.touches = new[] { new Touch { position = at, phase = phase } };
		Engine.Frame();
	}

	static void Frames(float seconds) {
		// "wait 1" runs 50 frames. Time.time advances 0.02 times timeScale per frame, so while
		// timeScale is 0 the frames pass but game time does not.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Frame();
	}

	static void Look() {
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (VehicleScript car in UnityEngine.Object.FindObjectsOfType<VehicleScript>()) {
			Console.WriteLine("  car " + car.gameObject.name + " at " + car.transform.position);
			// Lists boxes with no parent, other than the car itself, whose z lies strictly between
			// 3 behind and 29 ahead of the car. A car at z 10 lists boxes with z from 7 to 39.
			foreach (BoxCollider box in UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(b => b.transform.parent == null && b.gameObject != car.gameObject && Math.Abs(b.transform.position.z - car.transform.position.z - 13) < 16))
				Console.WriteLine("  ahead " + box.gameObject.name + " at " + box.transform.position);
		}
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled))
			Console.WriteLine("  text " + text.gameObject.name + ": " + text.text);
		foreach (GUITexture texture in UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled))
			Console.WriteLine("  texture " + texture.gameObject.name + ": " + (texture.texture ? texture.texture.name : "none") + " " + texture.GetScreenRect());
		foreach (var drawn in GUI.drawn)
			Console.WriteLine("  drawn " + drawn.Key.name + " " + drawn.Value.Key + " turned " + drawn.Value.Value + " degrees");
	}
}
