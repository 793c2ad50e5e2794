// The host's part: each level's objects, as Unity's scene file would hold them (names, tags, parents, positions,
// colliders, prefabs as inactive objects, placeholder textures and the inspector's values), built in code.
using System;
using UnityEngine;

/// <summary>
/// Engine.Load calls one of these builders after removing the last level's objects. AddComponent on
/// an active object sends Awake and OnEnable at once, before the builder fills in the fields that
/// follow. Start runs on the next Frame, after all those fields are set.
/// </summary>
public static class Levels {

	public static void MainMenu() {
		Console.WriteLine("level 0: main menu");
		Make("GameData").AddComponent<GameData>();
		Scene0Script menu = Make("MainMenu").AddComponent<Scene0Script>();
		// x and y are fractions of the screen, so 0.38 puts the button's corner at 331.74 of 873
		// pixels.
		menu.playButton = Button("Play", 0.38f, 0.45f);
		menu.garageButton = Button("Garage", 0.38f, 0.28f);
		menu.rateButton = Button("Rate", 0.38f, 0.11f);
		// One screenshot per car. All are made disabled, so none shows until a script enables one.
		menu.screenShots = new GUITexture[5];
		for (int i = 0; i < 5; i++) {
			menu.screenShots[i] = Icon("Screenshot" + i, "car" + i + " screenshot", 0, 0);
			menu.screenShots[i].enabled = false;
		}
		menu.clickSound = Sound("ClickSound");
		menu.title = Text("Title", "ZOMBIE RACER");
		// This is the same Texture2D object as the Rate button's normal texture, not a copy.
		menu.rateNormal = menu.rateButton.normal;
		menu.persistent = Persistent();
		MusicAndSound switches = Make("MusicAndSound").AddComponent<MusicAndSound>();
		switches.SoundOn = Texture("sound on");
		switches.SoundOff = Texture("sound off");
		switches.musicOn = Texture("music on");
		switches.musicOff = Texture("music off");
		switches.soundIcon = Icon("Sound", "sound on", 0.9f, 0.85f);
		switches.musicIcon = Icon("Music", "music on", 0.82f, 0.85f);
		switches.bgsound = Sound("BackgroundMusic");
		// The menu and the switches share one click sound object.
		switches.clksound = menu.clickSound;
	}

	public static void Garage() {
		Console.WriteLine("level 1: garage");
		VehicleSelection garage = Make("VehicleSelection").AddComponent<VehicleSelection>();
		garage.vehicles = new GameObject[5];
		garage.specs = new GUITexture[5];
		for (int i = 0; i < 5; i++) {
			// Only car 0 is active and only its spec is shown, matching the first choice. The cars
			// are bare objects at z 5.
			garage.vehicles[i] = Make("Car" + i, null, 0, 0, 5);
			garage.vehicles[i].SetActive(i == 0);
			garage.specs[i] = Icon("Spec" + i, "car" + i + " specs", 0.1f, 0.3f);
			garage.specs[i].enabled = i == 0;
		}
		garage.next = Icon("Next", "next", 0.92f, 0.5f);
		garage.prev = Icon("Prev", "prev", 0.02f, 0.5f);
		garage.prev.enabled = false;
		// desc, costs, vehicles and specs each hold five entries, one per car in the same order,
		// and car 0 costs nothing.
		garage.desc = new[] { "PICKUP  health 100  ammo 20", "RACER  health 80  ammo 30", "JEEP  health 90  ammo 25", "VAN  health 120  ammo 25", "TRUCK  health 150  ammo 40" };
		garage.cardesc = Text("Description", garage.desc[0]);
		garage.click = Sound("ClickSound");
		garage.persistent = Persistent();
		garage.select = Button("Select", 0.39f, 0.05f);
		// The children of the inactive BuyMenu stay hidden and get no messages until BuyMenu is
		// activated. Buy's x of -0.1 starts left of the screen, at -87.3 pixels.
		garage.buymenu = Prefab("BuyMenu");
		garage.buybg = Icon("Buy", "buybg", -0.1f, 0.8f, garage.buymenu);
		garage.buycash = Icon("BuyCash", "cash", 0.45f, 0.83f, garage.buymenu);
		garage.amount = Text("Amount", "", garage.buymenu);
		garage.costs = new[] { 0, 500, 1000, 2000, 3000 };
		garage.topCash = Icon("TopCash", "cash", 0.85f, 0.92f);
		garage.gameMoney = Text("Cash", "0");
		VehicleSelectionSound sound = Make("VehicleSelectionSound").AddComponent<VehicleSelectionSound>();
		sound.bgsound = Sound("BackgroundMusic");
		sound.clksound = garage.click;
	}

	public static void Loading() {
		Console.WriteLine("level 2: loading");
		LoadingScene loading = Make("LoadingScene").AddComponent<LoadingScene>();
		loading.loadtext = Text("LoadText", "LOADING...");
		loading.persistent = Persistent();
		loading.ads = Prefab("ads");
		loading.ads.AddComponent<Menu>().loadtext = Text("AdText", "LOADING...", loading.ads);
	}

	public static void Race() {
		Console.WriteLine("level 3: race");
		// run is the parent of the driving HUD, so deactivating it hides all of those icons, texts
		// and scripts together and stops their messages.
		GameObject run = Make("run");
		GameObject holder = Make("CarHolder", null, 0, 0.5f, 0);
		Controls controls = holder.AddComponent<Controls>();
		// As a child of CarHolder, FrontDestroy rides 20 ahead of it, at world (0, 0.5, 20), with
		// a 12 by 4 by 2 trigger box.
		GameObject front = Make("FrontDestroy", holder, 0, 0, 20);
		Box(front, 12, 4, 2, true);
		front.AddComponent<FrontDestroy>();
		// Bullet and the cars are inactive templates with rigidbodies and solid boxes. Engine.Step
		// moves them and reports OnCollisionEnter only for active copies.
		GameObject bullet = Prefab("Bullet", "Bullet");
		bullet.AddComponent<Rigidbody>();
		Box(bullet, 0.1f, 0.1f, 1.5f, false);
		controls.cars = new VehicleScript[5];
		for (int i = 0; i < 5; i++) {
			GameObject car = Prefab("Car" + i, "Car");
			car.AddComponent<Rigidbody>();
			Box(car, 1.2f, 1, 2.4f, false);
			controls.cars[i] = car.AddComponent<VehicleScript>();
			// The guns are children of each car. When Instantiate copies a car, leftGun and
			// rightGun are repointed at the copy's own guns, while bullet lies outside the car and
			// keeps pointing at the shared Bullet template.
			controls.cars[i].leftGun = Make("LeftGun", car, -0.5f, 0.3f, 1.2f);
			controls.cars[i].rightGun = Make("RightGun", car, 0.5f, 0.3f, 1.2f);
			controls.cars[i].bullet = bullet;
		}
		controls.throttle = Icon("Throttle", "throttle", 0.9f, 0.05f, run);
		controls.brake = Icon("Brake", "brake", 0.8f, 0.05f, run);
		controls.leftShot = Icon("LeftShot", "gun", 0.02f, 0.05f, run);
		controls.rightShot = Icon("RightShot", "gun", 0.12f, 0.05f, run);
		controls.horn = Icon("Horn", "horn", 0.55f, 0.05f, run);
		controls.horn.gameObject.AddComponent<AudioSource>();
		controls.platform1 = Make("Platform1");
		controls.platform2 = Make("Platform2", null, 0, 0, 60);
		controls.mcamera = Make("Main Camera", null, 0, 2, -2.56f);
		GameObject zombie = Prefab("Zombie", "zombie");
		// Engine.Step never moves a kinematic rigidbody, but having one still lets the zombie's
		// trigger box meet boxes that have no rigidbody.
		zombie.AddComponent<Rigidbody>().isKinematic = true;
		Box(zombie, 0.8f, 1.6f, 0.8f, true);
		zombie.AddComponent<ParticleSystem>();
		zombie.AddComponent<ZombieScript>().health = 2;
		controls.zombies = new[] { zombie };
		controls.health = Prefab("Health", "Health");
		Box(controls.health, 0.8f, 0.8f, 0.8f, true);
		controls.health.AddComponent<HealthSymbol>();
		controls.ammo = Prefab("Ammo");
		Box(controls.ammo, 0.8f, 0.8f, 0.8f, true);
		controls.ammo.AddComponent<AmmoSymbol>();
		controls.BulletSound = Sound("BulletSound");
		controls.AcceleratorSound = Sound("AcceleratorSound");
		controls.AmmoCount = Text("AmmoCount", "", run);
		controls.Score = Text("Score", "", run);
		for (int i = 0; i < 3; i++) {
			// Obstacles sit at z 40, 150 and 260, 110 apart. With no rigidbody they meet only
			// boxes that have one.
			GameObject obstacle = Make("Obstacle" + i, null, 0, 0.5f, 40 + 110 * i);
			obstacle.tag = "Obstacles";
			Box(obstacle, 1, 1, 1, false);
			obstacle.AddComponent<ObstacleScript>().car = holder;
		}
		// Shielder sits far ahead at z 400, with a trigger box and no rigidbody.
		GameObject shielder = Make("Shielder", null, 0, 0.5f, 400);
		Box(shielder, 1.5f, 1, 1, true);
		shielder.AddComponent<ShielderScript>();
		// ReferenceObject has a rigidbody but no box, so Step moves it, yet it never meets
		// anything.
		GameObject reference = Make("ReferenceObject");
		reference.AddComponent<Rigidbody>();
		reference.AddComponent<ReferenceObject>();
		GUITexture frame = Icon("HealthFrame", "health frame", 0.07f, 0.9f, run);
		// HealthFrame carries the HealthBarScript and is also that script's frame. The bar sits at
		// the same point, 0.07 by 0.9.
		HealthBarScript bar = frame.gameObject.AddComponent<HealthBarScript>();
		bar.frame = frame;
		bar.healthbar = Icon("HealthBar", "health bar", 0.07f, 0.9f, run);
		SpeedOMeterScript speedometer = Make("Speedometer", run).AddComponent<SpeedOMeterScript>();
		speedometer.dialTex = Texture("dial");
		speedometer.needleTex = Texture("needle");
		speedometer.topSpeed = 30;
		speedometer.stopAngle = 180;
		speedometer.topSpeedAngle = 360;
		IconSize icons = Make("IconSize", run).AddComponent<IconSize>();
		icons.horn = controls.horn;
		icons.lgunshot = controls.leftShot;
		icons.rgunshot = controls.rightShot;
		icons.shell = Icon("Shell", "shell", 0.3f, 0.9f, run);
		icons.healthmark = Icon("HealthMark", "health mark", 0.02f, 0.9f, run);
		icons.pauseButton = Icon("Pause", "pause", 0.02f, 0.78f, run);
		MainSceneSound sounds = Make("MainSceneSound").AddComponent<MainSceneSound>();
		sounds.bgsound = Sound("BackgroundMusic");
		sounds.acceleratorsound = controls.AcceleratorSound;
		sounds.ammosound = Sound("AmmoSound");
		sounds.bulletsound = controls.BulletSound;
		sounds.carhardhit = Sound("CarHardHit");
		sounds.carlighthit = Sound("CarLightHit");
		sounds.HPsound = Sound("HPSound");
		PauseButtonScript pausing = Make("PauseButtonScript").AddComponent<PauseButtonScript>();
		pausing.pauseButton = icons.pauseButton;
		pausing.run = run;
		pausing.persistent = Persistent();
		pausing.pause = Prefab("pause");
		pausing.resumeButton = Button("Resume", 0.38f, 0.6f, pausing.pause);
		pausing.restartButton = Button("Restart", 0.38f, 0.35f, pausing.pause);
		pausing.menuButton = Button("Menu", 0.38f, 0.1f, pausing.pause);
		pausing.background = Icon("PauseBackground", "pause background", 0, 0, pausing.pause);
		pausing.Resumenormal = pausing.resumeButton.normal;
		// dead is inactive, so the GameOverScript added to it gets no Awake until dead is
		// activated. At that point SetActive wakes every behaviour under it.
		GameObject dead = Prefab("dead");
		DisplayGameOver ending = Make("DisplayGameOver").AddComponent<DisplayGameOver>();
		ending.live = run;
		ending.dead = dead;
		ending.gameaudio = sounds.bgsound;
		GameOverScript over = dead.AddComponent<GameOverScript>();
		over.pauseScreen = pausing.pause;
		over.playButton = Button("PlayAgain", 0.2f, 0.05f, dead);
		// This is a second button named Menu. GameObject.Find, which Game's tap uses, returns the
		// first active object with a name. So "tap Menu" reaches this button only while the pause
		// screen's Menu is inactive.
		over.menuButton = Button("Menu", 0.58f, 0.05f, dead);
		over.title = Text("GameOverTitle", "GAME OVER", dead);
		over.highscore = Text("HighScore", "NEW HIGH SCORE", dead);
		over.highscore_obj = over.highscore.gameObject;
		over.score = Text("ScoreLine", "SCORE", dead);
		over.zombiekilled = Text("ZombiesKilled", "ZOMBIES", dead);
		over.speedBonus = Text("SpeedBonus", "SPEED BONUS", dead);
		over.total = Text("Total", "TOTAL", dead);
		over.cash1 = Icon("Cash1", "cash", 0.6f, 0.55f, dead);
		over.cash2 = Icon("Cash2", "cash", 0.6f, 0.47f, dead);
		over.cash3 = Icon("Cash3", "cash", 0.6f, 0.39f, dead);
		over.cash4 = Icon("Cash4", "cash", 0.6f, 0.31f, dead);
		over.background = Icon("GameOverBackground", "game over background", 0, 0, dead);
		over.reference = reference;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are relative to the parent.
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// An inactive object stands for a prefab.
	static GameObject Prefab(string name, string tag = "Untagged") {
		GameObject g = Make(name);
		g.tag = tag;
		// The object is deactivated right after it is made, so components added later get no Awake
		// or OnEnable until the object or a copy of it is activated.
		g.SetActive(false);
		return g;
	}

	static GameObject Persistent() {
		GameObject g = Prefab("persistent");
		// Each call makes a separate inactive holder named persistent, so the menu, garage,
		// loading screen and pause script each get their own GameData.
		g.AddComponent<GameData>();
		return g;
	}

	static Texture2D Texture(string name) {
		return new Texture2D { name = name };
	}

	static GUITexture Icon(string name, string texture, float x, float y, GameObject parent = null) {
		GUITexture icon = Make(name, parent, x, y).AddComponent<GUITexture>();
		// pixelInset is left at zero, so GetScreenRect gives an empty rect at the position's pixel
		// point unless a script sizes it.
		icon.texture = Texture(texture);
		return icon;
	}

	static ButtonScript Button(string name, float x, float y, GameObject parent = null) {
		// The texture is named after the button in lower case, and the pressed texture adds "
		// active". For example, Play gives play and play active.
		GUITexture icon = Icon(name, name.ToLower(), x, y, parent);
		ButtonScript button = icon.gameObject.AddComponent<ButtonScript>();
		button.normal = icon.texture;
		button.tactive = Texture(icon.texture.name + " active");
		return button;
	}

	static GUIText Text(string name, string text, GameObject parent = null) {
		GUIText t = Make(name, parent).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static GameObject Sound(string name) {
		GameObject g = Make(name);
		// Each sound is its own object holding an AudioSource.
		g.AddComponent<AudioSource>();
		return g;
	}

	static void Box(GameObject g, float x, float y, float z, bool trigger) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		// Sizes are full widths centred on the transform's position. BoxCollider.Overlaps finds an
		// overlap where twice the distance between centres is less than the two widths summed, on
		// every axis.
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
	}
}
