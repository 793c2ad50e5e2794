/*
 * Runs races on level 3 through Play's helpers: Race taps Play, Place puts prefab copies ahead of
 * the car, and Drive clears zombies and obstacles off the road before each 0.02 s frame.
 * Assertions read GameData.obj and Z, the car's distance along the road, often as formulas in Z.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play {

	/// <summary>
	/// Counts only copies named Bullet(Clone) that carry a Rigidbody, so each fired shot still in
	/// the scene counts once.
	/// </summary>
	static Rigidbody[] Bullets() {
		return UnityEngine.Object.FindObjectsOfType<Rigidbody>().Where(r => r.gameObject.name == "Bullet(Clone)").ToArray();
	}

	static float Z { get { return Car.transform.position.z; } }

	[Fact]
	public void TheChosenCarDrivesAndTheRoadFollows() {
		GameData.obj.id = 2;
		Controls controls = Race();
		Run("wait 1");
		Assert.Equal("Car2(Clone)", Car.gameObject.name);
		// Health is 90 less one for each started 5 units of road, and the score is (int)((Z +
		// 7.44) * 2.5); Z = 12.56 gives 87 and 50.
		Assert.Equal(90 - (int)Math.Ceiling(Z / 5), GameData.obj.phealth);
		Assert.Equal(((int)((Z + 7.44f) * 2.5f)).ToString(), Text("Score"));
		ClearRoad();

		float coasting = GameData.obj.carspeed;
		Run("hold Throttle 0.5");
		Assert.True(GameData.obj.carspeed > coasting + 0.5f);
		float fast = GameData.obj.carspeed;
		Run("hold Brake 0.5");
		Assert.True(GameData.obj.carspeed < fast - 1);

		// Tilt slides the car sideways until it holds at 2.3 or -2.3, and 0.1 s of tilt alone
		// stops short of that edge.
		Run("tilt 1");
		Drive(0.1f);
		Assert.InRange(Car.transform.position.x, 0.1f, 2.29f);
		Drive(1);
		Assert.Equal(2.3f, Car.transform.position.x);
		Run("tilt -1");
		Drive(1);
		Assert.Equal(-2.3f, Car.transform.position.x);

		Drive(8);
		Run("tap Horn");
		Assert.True(Find<AudioSource>("Horn").isPlaying);
		// Speed settles just under 6 + Z / 150, which is 8 at Z = 300, and the engine pitch is a
		// tenth of the speed.
		Assert.InRange(GameData.obj.carspeed, 6 + Z / 150 - 0.01f, 6 + Z / 150);
		Assert.Equal(GameData.obj.carspeed * 0.1f, Find<AudioSource>("AcceleratorSound").pitch, 3);
		Assert.Equal(120, controls.platform1.transform.position.z);
		Assert.Equal(new Vector3(-1.725f, 2, Z - 2.56f).ToString(), controls.mcamera.transform.position.ToString());
	}

	[Fact]
	public void GunsSpendAmmoAndTheUpKeyFiresFree() {
		Race();
		Run("wait 0.1");
		ClearRoad();
		// Each gun shot costs one of 20 ammo and starts 0.05 to the right of its gun at 60 along
		// z, while the up key fires without spending ammo.
		Run("tap LeftShot");
		Assert.Equal(19, GameData.obj.pammo);
		Assert.Equal(Car.leftGun.transform.position.x + 0.05f, Bullets().Single().transform.position.x);
		Assert.Equal(60, Bullets().Single().velocity.z);
		Run("tap RightShot", "key UpArrow");
		Assert.Equal(18, GameData.obj.pammo);
		Assert.Equal(3, Bullets().Length);
		Assert.Contains(Bullets(), b => b.transform.position.x == Car.rightGun.transform.position.x + 0.05f);

		while (GameData.obj.pammo > 0) {
			ClearRoad();
			Run("tap RightShot");
		}
		Drive(1);
		Run("tap LeftShot");
		Assert.Empty(Bullets());
	}

	[Fact]
	public void ZombiesBulletsAndPickupsMeetTheCar() {
		Controls controls = Race();
		Run("wait 0.1");
		ClearRoad();
		int health = GameData.obj.phealth;
		// Running into a zombie costs 30 health and counts one kill, and waiting on does not count
		// it twice.
		GameObject zombie = Place(controls.zombies[0], 3);
		Run("wait 0.3");
		Assert.Equal(health - 30, GameData.obj.phealth);
		Assert.Equal(1, GameData.obj.zombieKilled);
		Assert.Equal(0.05f, zombie.transform.localScale.x);

		Run("wait 0.5");
		Assert.Equal(1, GameData.obj.zombieKilled);

		ClearRoad();
		// The first up-key hit leaves this zombie at health 1 and spends the bullet; the second
		// hit kills it.
		ZombieScript target = Place(controls.zombies[0], 12, -0.45f).GetComponent<ZombieScript>();
		Run("key UpArrow", "wait 0.2");
		Assert.Equal(1, target.health);
		Assert.Empty(Bullets());
		Run("key UpArrow", "wait 0.2");
		Assert.Equal(2, GameData.obj.zombieKilled);

		// With no zombie ahead, a bullet flies on until FrontDestroy removes it.
		Run("key UpArrow");
		Assert.Single(Bullets());
		Drive(0.5f);
		Assert.Empty(Bullets());

		// An ammo pickup adds 5, so 12 becomes 17, but ammo stops at 20; a health pickup brings
		// health back to 99 or 100.
		GameData.obj.pammo = 12;
		Place(controls.ammo, 3);
		Run("wait 0.3");
		Assert.Equal(17, GameData.obj.pammo);
		Place(controls.ammo, 3);
		Place(controls.health, 3);
		Run("wait 0.3");
		Assert.Equal(20, GameData.obj.pammo);
		Assert.InRange(GameData.obj.phealth, 99, 100);
	}

	[Fact]
	public void ObstaclesCostHealthAndComeRoundAgain() {
		GameData.obj.id = 4;
		Race();
		Run("hold Brake 1");
		ClearRoad();
		int health = GameData.obj.phealth;
		// The hit costs (int)(carspeed * 20) health or one more, so 120 or 121 at speed 6.0, and
		// the light-hit sound marks the frame of the hit.
		ObstacleScript obstacle = Find<ObstacleScript>("Obstacle0");
		obstacle.transform.position = Car.transform.position + new Vector3(0, 0, 2.5f);
		for (int frame = 0; frame < 50 && !Find<AudioSource>("CarLightHit").isPlaying; frame++)
			Run("wait 0.02");
		Assert.Equal(6, (int)GameData.obj.carspeed);
		Assert.InRange(health - (int)(GameData.obj.carspeed * 20) - GameData.obj.phealth, 0, 1);

		// A scrape along the side is a fraction of a hit, and still costs health.
		health = GameData.obj.phealth;
		Find<ObstacleScript>("Obstacle1").transform.position = Car.transform.position + new Vector3(1, 0, -0.1f);
		Run("wait 0.02");
		Assert.InRange(health - GameData.obj.phealth, 10, 19);

		// A passed obstacle returns 330 further on, and zombies and health pickups never lag more
		// than 10.5 behind and appear ahead again.
		float ahead = obstacle.transform.position.z + 330;
		Drive(2.5f);
		Assert.Equal(ahead, obstacle.transform.position.z);
		Assert.All(UnityEngine.Object.FindObjectsOfType<ZombieScript>(), z => Assert.True(z.transform.position.z >= Z - 10.5f));
		Assert.All(UnityEngine.Object.FindObjectsOfType<HealthSymbol>(), h => Assert.True(h.transform.position.z >= Z - 10.5f));
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<ZombieScript>(), z => z.transform.position.z > Z + 10);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<HealthSymbol>(), h => h.transform.position.z > Z);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<AmmoSymbol>(), a => a.transform.position.z > Z);

		// Hitting the Shielder ends the race and makes the car's rigidbody kinematic.
		GameObject.Find("Shielder").transform.position = Car.transform.position + new Vector3(0, 0, 2);
		Run("wait 0.3");
		Assert.True(GameData.obj.GameOver);
		Assert.True(Car.rigidbody.isKinematic);
	}

	[Fact]
	public void HealthBarAndNeedleFollowTheCar() {
		Race();
		Run("wait 0.5");
		GUITexture frame = Find<GUITexture>("HealthFrame");
		// The bar is the frame less dx on each side, scaled by health: frame 200, dx 10 and health
		// 75 give 135.
		float full = frame.pixelInset.width - 2 * frame.GetComponent<HealthBarScript>().dx;
		Assert.Equal(full * GameData.obj.phealth / 100, Find<GUITexture>("HealthBar").pixelInset.width);
		// The needle's angle, kept by RotateAroundPivot, is 180 + 6 per unit of speed, so 240 at
		// speed 10.
		var needle = GUI.drawn.Single(d => d.Key.name == "needle");
		Assert.Equal(180 + 180 * GameData.obj.carspeed / 30, needle.Value.Value, 3);
	}

	[Fact]
	public void PauseHoldsTheRaceUntilResumedRestartedOrLeft() {
		Race();
		Run("wait 0.2", "tap Pause");
		// While timeScale is 0, a second passes with no score or movement, and Throttle is gone
		// until Resume.
		Assert.Equal(0, Time.timeScale);
		int score = GameData.obj.gscore;
		float z = Z;
		Run("wait 1");
		Assert.Null(GameObject.Find("Throttle"));
		Assert.Equal(new[] { score, z }, new[] { GameData.obj.gscore, Z });
		Run("tap Resume", "wait 0.2");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("Throttle"));
		Assert.True(GameData.obj.gscore > score && Z > z);
		Run("tap Pause", "tap Restart");
		Assert.Equal(2, Printed.Split("level 2: loading").Length - 1);
		Assert.Equal(3, Application.loadedLevel);
		Run("tap Pause", "tap Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverShowsTheFiguresAndPaysTheTotal() {
		Race();
		Run("wait 1");
		GameData.obj.phealth = 0;
		Run("wait 0.7");
		Assert.Null(GameObject.Find("PlayAgain"));
		Run("wait 0.2");
		int score = GameData.obj.gscore, killed = GameData.obj.zombieKilled;
		// The bonus is (int)(score / 2.5) less the reference z, floored at 0, then divided by 5;
		// score 50, reference z 10 and 2 kills give a bonus of 2 and a total of 2 + 10 + 10 = 22.
		int bonus = Math.Max(0, (int)(score / 2.5f) - (int)GameObject.Find("ReferenceObject").transform.position.z) / 5;
		int total = bonus + score / 5 + killed * 5;
		Assert.Equal("SCORE  " + score + "  " + score / 5, Text("ScoreLine"));
		Assert.Equal("ZOMBIES " + killed + "   " + killed * 5, Text("ZombiesKilled"));
		Assert.EndsWith(" " + bonus, Text("SpeedBonus"));
		Assert.EndsWith(" " + total, Text("Total"));
		Assert.NotNull(GameObject.Find("HighScore"));
		Run("tap PlayAgain");
		Assert.Equal(new[] { score, total }, new[] { GameData.obj.gamemax, GameData.obj.gcash });

		Run("wait 0.1");
		GameData.obj.phealth = 0;
		Run("wait 1");
		// A second game sets no new best, Menu refills health and ammo, and the saved cash then
		// exceeds the first total.
		Assert.Null(GameObject.Find("HighScore"));
		Assert.Equal(score, GameData.obj.gamemax);
		Run("tap Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new[] { GameData.obj.maxhealth, GameData.obj.maxammo }, new[] { GameData.obj.phealth, GameData.obj.pammo });
		Game.Start(folder);
		Assert.Equal(score, GameData.obj.gamemax);
		Assert.True(GameData.obj.gcash > total);
	}
}
