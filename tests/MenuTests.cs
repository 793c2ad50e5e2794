/*
 * Taps the menu's named controls and checks GameData.obj and the objects found by name. Restart
 * calls Game.Start on the same save folder, so saved progress, purchases and the start counter are
 * checked the way a new run reads them back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	void Restart() {
		Game.Start(folder);
	}

	[Fact]
	public void ProgressIsSavedAndReadBackByTheHeader() {
		GameData.obj.gamemax = 120;
		GameData.obj.gcash = 300;
		GameData.obj.vehiclesUnlocked = 5;
		GameData.obj.ctr = 2;
		GameData.obj.Save();
		Restart();
		Assert.Equal(new[] { 120, 300, 5, 2 }, new[] { GameData.obj.gamemax, GameData.obj.gcash, GameData.obj.vehiclesUnlocked, GameData.obj.ctr });

		// Overwriting the save with its header and sixteen zero bytes must reload as no best
		// score, no cash and one car unlocked.
		using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, "playerInfo.dat")))) {
			writer.Write("PlayerData0");
			writer.Write(new byte[16]);
		}
		Restart();
		Assert.Equal(new[] { 0, 0, 1 }, new[] { GameData.obj.gamemax, GameData.obj.gcash, GameData.obj.vehiclesUnlocked });
	}

	[Fact]
	public void MenuShowsTheChosenCarAndLeadsToEachPlace() {
		Assert.True(Find<GUITexture>("Screenshot0").enabled);
		Run("tap Rate");
		Assert.Contains("OpenURL market://details?id=com.examplegames.zombieracer", Printed);
		GameData.obj.vehiclesUnlocked = 3;
		// With vehiclesUnlocked at 3, Next and Select choose id 1 and return to level 0, where
		// Screenshot1 replaces Screenshot0.
		Run("tap Garage", "tap Next", "tap Select");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, GameData.obj.id);
		Assert.False(Find<GUITexture>("Screenshot0").enabled);
		Assert.True(Find<GUITexture>("Screenshot1").enabled);
		// Play passes through level 2, which prints its loading line, and ends on level 3.
		Run("tap Play");
		Assert.Contains("level 2: loading", Printed);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void SoundAndMusicSwitchesHoldInEveryLevel() {
		Run("tap Sound", "tap Music");
		Assert.Equal("sound off", Find<GUITexture>("Sound").texture.name);
		Assert.Equal("music off", Find<GUITexture>("Music").texture.name);
		Assert.Equal(new[] { 0f, 0f }, new[] { Volume("ClickSound"), Volume("BackgroundMusic") });
		Run("tap Garage");
		Assert.Equal(new[] { 0f, 0f }, new[] { Volume("ClickSound"), Volume("BackgroundMusic") });
		Run("tap Select", "tap Sound");
		Assert.Equal("sound on", Find<GUITexture>("Sound").texture.name);
		Assert.Equal("music off", Find<GUITexture>("Music").texture.name);
		Assert.Equal(1f, Volume("ClickSound"));
		// Sound on does not mean full volume: race sources read 0.1, 1 and 0.5, garage clicks 0.8
		// and music 0.1, while music that is switched off stays at 0.
		Run("tap Play", "wait 0.1");
		Assert.Equal(new[] { 0f, 0.1f, 1f, 0.5f }, new[] { Volume("BackgroundMusic"), Volume("BulletSound"), Volume("AmmoSound"), Volume("CarHardHit") });
		Run("tap Pause", "tap Menu", "tap Music", "tap Garage");
		Assert.Equal(new[] { 0.8f, 0.1f }, new[] { Volume("ClickSound"), Volume("BackgroundMusic") });
	}

	[Fact]
	public void GarageSellsLockedCarsForCashAndChoosesOnlyOwnedOnes() {
		Run("tap Garage", "tap Next");
		Assert.Equal("RACER  health 80  ammo 30", Text("Description"));
		Assert.Equal("BUY 500", Text("Amount"));
		// Without enough cash the car stays locked, Select keeps the player in the garage at level
		// 1, and a BuyMenu object is present.
		Run("tap Buy", "tap Select");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, GameData.obj.vehiclesUnlocked);
		Assert.NotNull(GameObject.Find("BuyMenu"));

		GameData.obj.gcash = 600;
		// At 600 cash the 500 price leaves 100, and after a restart vehiclesUnlocked reads back as
		// 3 instead of 1.
		Run("tap Buy");
		Assert.Null(GameObject.Find("BuyMenu"));
		Assert.Equal("100", Text("Cash"));
		Run("tap Prev", "tap Next", "tap Select");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, GameData.obj.id);
		Restart();
		Assert.Equal(new[] { 100, 3 }, new[] { GameData.obj.gcash, GameData.obj.vehiclesUnlocked });
	}

	[Fact]
	public void EveryFifthStartHasAnAdBreakAndAllReachTheRace() {
		// Start n reads a saved counter of n - 1 and Play raises it to n; the fifth start resets
		// it to 1 and stops at level 2 with an ads object until a 0.1 s wait.
		for (int start = 1; start <= 5; start++) {
			Restart();
			Assert.Equal(start - 1, GameData.obj.ctr);
			Run("tap Play");
			Assert.Equal(start == 5 ? 1 : start, GameData.obj.ctr);
			Assert.Equal(start == 5 ? 2 : 3, Application.loadedLevel);
			Assert.Equal(start == 5, GameObject.Find("ads") != null);
			Run("wait 0.1");
			Assert.Equal(3, Application.loadedLevel);
		}
		Assert.Contains("InterstitialFailedToLoad", Printed);
	}
}
