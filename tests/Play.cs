using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's way, on a fresh save folder, and plays through its commands.
public abstract class Play : IDisposable {
	/// <summary>
	/// Every test gets its own save folder, so saved progress never carries over from another test.
	/// </summary>
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
	readonly StringWriter printed = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play() {
		// Output is captured before Game.Start so that startup messages also reach Printed.
		Console.SetOut(printed);
		Game.Start(folder);
	}

	public void Dispose() {
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines)
			Game.Run(line);
	}

	protected string Printed { get { return printed.ToString(); } }

	protected static T Find<T>(string name) where T : Component {
		GameObject g = GameObject.Find(name);
		// Unity's bool test on a GameObject lets a name that is not in the scene give null rather
		// than throw.
		return g ? g.GetComponent<T>() : null;
	}

	protected static string Text(string name) {
		return Find<GUIText>(name).text;
	}

	protected static float Volume(string name) {
		return Find<AudioSource>(name).volume;
	}

	/// <summary>
	/// Single throws unless exactly one car is in the scene.
	/// </summary>
	protected static VehicleScript Car { get { return UnityEngine.Object.FindObjectsOfType<VehicleScript>().Single(); } }

	protected static Controls Race() {
		Run("tap Play");
		Assert.Equal(3, Application.loadedLevel);
		return Find<Controls>("CarHolder");
	}

	// Puts a new copy of a race prefab on the road, this far ahead of the car and that far to its side.
	protected static GameObject Place(GameObject prefab, float ahead, float side = 0) {
		Vector3 car = Car.transform.position;
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(car.x + side, car.y, car.z + ahead), Quaternion.identity);
	}

	// Moves the zombies and obstacles off the road, so that only what a test places meets the car.
	protected static void ClearRoad() {
		// Only x changes, so each thing keeps its place along the road and still moves on and
		// comes round.
		foreach (MonoBehaviour thing in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b is ZombieScript || b is ObstacleScript))
			thing.transform.position = new Vector3(50, 0, thing.transform.position.z);
	}

	protected static void Drive(float seconds) {
		// Whole 0.02 s frames, so Drive(1) is 50 frames, with the road cleared before each one.
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) {
			ClearRoad();
			Run("wait 0.02");
		}
	}
}
