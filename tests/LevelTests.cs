/*
 * Checks the smaller level scripts one at a time. Each test builds only the objects one script
 * needs, reports a contact or runs frames, and reads the result back by name, position, tag or
 * loaded level. GameObject.Find sees only active objects in the scene, so Assert.Null on it shows
 * an object was destroyed or deactivated. A second contact followed by destroying the one object
 * found shows that no second copy was made.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Level {
	[Fact]
	public void J15_CollectPlaysExplodesAndRemovesTheBattery() {
		GameObject battery = Obj("Battery", "battery", 2, 3);
		Collect collect = battery.AddComponent<Collect>();
		collect.explosion = Engine.Prefab("Explosion");
		collect.batteryPU = Clip("batteryPU");
		Engine.Enter(battery.transform.collider, Obj("Player", "Player").transform.collider);
		Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("batteryPU").transform.position);
		Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("Explosion(Clone)").transform.position);
		Assert.Null(GameObject.Find("Battery"));
		// A destroyed object converts to false even though the reference is not null.
		Assert.False(battery);
	}

	[Fact]
	public void J16_BatteryRespawnSpawnsOneBatteryAtItsPoint() {
		BatteryRespawn respawn = Obj("Respawn").AddComponent<BatteryRespawn>();
		respawn.battery = BatteryPrefab();
		respawn.batterySpawn = Obj("BatterySpawn", "Untagged", 6, 1).transform;
		Collider p = Obj("Player", "Player").transform.collider;
		Engine.Enter(respawn.collider, p);
		GameObject spawned = GameObject.Find("Battery");
		Assert.Equal(new Vector3(6, 1, 0), spawned.transform.position);
		Assert.Equal("battery", spawned.tag);
		// Destroying the found battery after this second contact leaves none, so only one was ever
		// spawned.
		Engine.Enter(respawn.collider, p);
		Object.Destroy(spawned);
		Assert.Null(GameObject.Find("Battery"));
	}

	[Fact]
	public void J17_CheckpointMovesTheSpawnPointOnce() {
		Checkpoint checkpoint = Obj("Checkpoint", "Untagged", 10, 2).AddComponent<Checkpoint>();
		checkpoint.checkReached = Clip("checkReached");
		checkpoint.spawnPoint = new GameObject("Spawn").transform;
		checkpoint.spawnPoint.position = new Vector3(0, 0, -1);
		Engine.Enter(checkpoint.collider, Obj("Player", "Player").transform.collider);
		// x and y come from the checkpoint; z stays -1 from the old spawn point.
		Assert.Equal(new Vector3(10, 2, -1), checkpoint.spawnPoint.position);
		Assert.NotNull(GameObject.Find("checkReached"));
		Assert.Null(GameObject.Find("Checkpoint"));
	}

	[Fact]
	public void J18_DeathZonesRespawnThePlayerAndEachMissingBatteryByName() {
		GameObject p = Obj("Player", "Player", 5, 5);
		Transform spawn = Obj("Spawn", "Untagged", 1, 2).transform;
		PlayerRespawn zone = Obj("Zone").AddComponent<PlayerRespawn>();
		Wire(zone, new { Player = p, spawnPoint = spawn, battery = BatteryPrefab(), batterySpawn = spawn, die = Clip("die") });
		Engine.Enter(zone.collider, p.transform.collider);
		Assert.Equal(spawn.position, p.transform.position);
		Assert.NotNull(GameObject.Find("die"));
		Assert.NotNull(GameObject.Find("Battery"));

		// Battery is out, Battery01 is not: only Battery01 is spawned, though Find("Battery") would
		// not be satisfied by it.
		PlayerRespawnL3 zoneL3 = Obj("Zone3").AddComponent<PlayerRespawnL3>();
		Wire(zoneL3, new { Player = p, spawnPoint = spawn, battery = BatteryPrefab(), batterySpawn = spawn, battery01 = BatteryPrefab("Battery01"),
			batterySpawn01 = Obj("Spawn01", "Untagged", 9, 9).transform, die = Clip("die") });
		p.transform.position = new Vector3(5, 5, 0);
		Engine.Enter(zoneL3.collider, p.transform.collider);
		Assert.Equal(spawn.position, p.transform.position);
		Assert.Equal(new Vector3(9, 9, 0), GameObject.Find("Battery01").transform.position);
		Object.Destroy(GameObject.Find("Battery"));
		Assert.Null(GameObject.Find("Battery"));
	}

	[Fact]
	public void J19_LevelAdvanceLoadsTheNextLevel() {
		LevelAdvance finish = Obj("Finish").AddComponent<LevelAdvance>();
		finish.Level = "Level2";
		Engine.Enter(finish.collider, Obj("Player", "Player").transform.collider);
		Assert.Equal("Level2", Application.loadedLevelName);
		// LoadLevel removes every object not marked DontDestroyOnLoad, the player included.
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void J20_SplashWaitsThreeSecondsThenLoadsIntro() {
		new GameObject("Splash").AddComponent<SplashWait>();
		// Time.time is 1 when this first frame runs Start, so three seconds end at 4: not reached
		// at 3.5, reached with the third frame.
		Engine.Frame(1);
		Engine.Frame(2.5f);
		Assert.NotEqual("Intro", Application.loadedLevelName);
		Engine.Frame(0.5f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void J21_MusicReplacesTheOtherAndSurvivesLoads() {
		GameObject menu = new GameObject("MenuMusic");
		menu.AddComponent<DestroyMusic>();
		GameObject game = new GameObject("GameMusic");
		// Awake runs inside AddComponent, so adding GameMusic's script removes MenuMusic at once;
		// the new MenuMusic added later removes GameMusic in turn.
		game.AddComponent<Destroymenu>();
		Assert.False(menu);
		Application.LoadLevel("Level1");
		Assert.Same(game, GameObject.Find("GameMusic"));
		new GameObject("MenuMusic").AddComponent<DestroyMusic>();
		Assert.Null(GameObject.Find("GameMusic"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void J22_PlatformMovesToMaxAmountAndBack(bool vert) {
		GameObject g = new GameObject("Platform");
		g.transform.position = new Vector3(1, 1, 0);
		PlatformMover mover = g.AddComponent<PlatformMover>();
		mover.Vert = vert;
		mover.maxAmount = 2;
		mover.step = 1;
		// From 1, with maxAmount 2, step 1 and 1 s frames, the platform goes up to 3, back down to
		// the start at 1, then up again. It moves along x, or along y when Vert is set.
		float[] expected = { 2, 3, 2, 1, 2 };
		foreach (float at in expected) {
			Engine.Frame(1);
			Assert.Equal(at, vert ? g.transform.position.y : g.transform.position.x);
		}
	}
}
