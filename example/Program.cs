/*
 * Runs one level headless. Build creates every object and script the level uses, and Main drives
 * fixed frames through Engine.Frame and reports trigger contacts by hand. Report prints the
 * scripts' visible state after each step. Build fills the static fields that Frame, Report and
 * Main read, so it must run first. Frame is the only place keys move the player; contacts happen
 * only where Main calls Engine.Enter, Stay or Exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start: does the engine's part for one level and no more. It builds the level as its scene
/// would hold it, plays a short fixed run (moving the player and reporting contacts is the host's),
/// and prints what the scripts did after each step.
/// </summary>
static class Program {
	/// <summary>
	/// With 0.1 s frames and 3 units per second, each frame with a direction key held moves the
	/// player 0.3 along x.
	/// </summary>
	const float Dt = 0.1f, WalkSpeed = 3;
	static GameObject player, torch, enemy, platform;
	static Flashlight flashlight;
	static Flashlight2 flashlight2;
	static Flashlight3 flashlight3;
	static Light enemyLight;
	static Transform camera;
	/// <summary>
	/// Every clip made through Clip goes in here, so Sounds can look for the one-shot sound
	/// objects, which are named after their clip.
	/// </summary>
	static readonly List<AudioClip> clips = new List<AudioClip>();

	static GameObject Obj(string name, string tag, float x, float y) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Collider>();
		return g;
	}

	static AudioClip Clip(string name) {
		AudioClip clip = new AudioClip { name = name };
		clips.Add(clip);
		return clip;
	}

	static Light LightObj(string name) {
		return new GameObject(name).AddComponent<Light>();
	}

	static Collider Col(GameObject g) {
		return g.transform.collider;
	}

	/// <summary>
	/// Scripts get Awake inside AddComponent, before their fields are wired below. Start waits for
	/// the first Engine.Frame, which Main runs only after Build.
	/// </summary>
	static void Build() {
		Transform spawn = new GameObject("SpawnPoint").transform;
		spawn.position = new Vector3(0, 1, 0);
		Transform batterySpawn = new GameObject("BatterySpawn").transform;
		batterySpawn.position = new Vector3(16, 1, 0);

		player = Obj("Player", "Player", 0, 1);
		player.AddComponent<AudioSource>();
		player.AddComponent<Renderer>();
		torch = Obj("TorchTrigger", "TorchTrigger", 0, 1);
		flashlight = player.AddComponent<Flashlight>();
		flashlight.ac = LightObj("Flashlight");
		flashlight.TorchTrigger = torch;
		flashlight.progressBarEmpty = new Texture2D { name = "BarEmpty" };
		flashlight.progressBarFull = new Texture2D { name = "BarFull" };
		flashlight.torchOn = Clip("torchOn");
		flashlight.torchOff = Clip("torchOff");
		flashlight.batteryOut = Clip("batteryOut");
		flashlight2 = player.AddComponent<Flashlight2>();
		flashlight2.Flashlight = LightObj("Flashlight2");
		flashlight2.TorchTrigger = torch;
		flashlight3 = player.AddComponent<Flashlight3>();
		flashlight3.Flashlight = LightObj("Flashlight3");
		flashlight3.TorchTrigger = torch;
		player.AddComponent<TextureFlip>();
		player.AddComponent<AnimateTexture>();
		player.AddComponent<PlayerAnimate>();
		jumpStep steps = player.AddComponent<jumpStep>();
		steps.step = Clip("step");
		steps.jump = Clip("jump");
		LightObj("TorchRight").gameObject.AddComponent<torchChange>().Player = player.transform;
		LightObj("TorchLeft").gameObject.AddComponent<torchChange01>().Player = player.transform;
		camera = new GameObject("Main Camera").transform;
		camera.position = new Vector3(0, 0, -10);
		camera.gameObject.AddComponent<followOnX>().target = player;

		// The prefab is made outside the scene, so its Collect script gets no Awake or frames. The
		// enemy and the death zone are given it to copy from, and Instantiate sends Awake to each
		// copy.
		GameObject batteryPrefab = Engine.Prefab("Battery");
		batteryPrefab.tag = "battery";
		batteryPrefab.AddComponent<Collider>();
		Collect collect = batteryPrefab.AddComponent<Collect>();
		collect.explosion = Engine.Prefab("Explosion");
		collect.batteryPU = Clip("batteryPU");

		enemy = Obj("Enemy", "Enemy", 10, 1);
		enemy.AddComponent<AnimateTexture>();
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<AudioSource>();
		Enemy e = enemy.AddComponent<Enemy>();
		e.Player = player;
		e.spawnPoint = spawn;
		e.target = player.transform;
		e.range = 4;
		e.battery = batteryPrefab;
		e.batterySpawn = batterySpawn;
		e.TorchTrigger = torch;
		e.change = Clip("change");
		e.chase = Clip("chase");
		e.die = Clip("laugh");
		enemyLight = LightObj("EnemyLight");
		enemyLight.gameObject.AddComponent<EnemyLight>().enemy = enemy;

		// Report's battery column and the pickup in Main look this object up by the name Battery,
		// not the Battery(Clone) that Instantiate gives.
		Object.Instantiate(batteryPrefab, batterySpawn.position, Quaternion.identity).name = "Battery";	// as the scene names it
		Checkpoint checkpoint = Obj("Checkpoint", "Untagged", 22, 1).AddComponent<Checkpoint>();
		checkpoint.spawnPoint = spawn;
		checkpoint.checkReached = Clip("checkReached");
		platform = Obj("Platform", "platform", 26, 0);
		PlatformMover mover = platform.AddComponent<PlatformMover>();
		mover.maxAmount = 2;
		mover.step = 1;
		PlayerRespawn zone = Obj("DeathZone", "Untagged", 30, -5).AddComponent<PlayerRespawn>();
		zone.Player = player;
		zone.spawnPoint = spawn;
		zone.battery = batteryPrefab;
		zone.batterySpawn = batterySpawn;
		zone.die = Clip("die");
		Obj("Finish", "Untagged", 36, 1).AddComponent<LevelAdvance>().Level = "Level2";
	}

	// One frame; the host moves the player while a direction key is held.
	static void Frame(params string[] keys) {
		// Keys add up and Math.Sign keeps a single step: Frame("right", "space") gives dir 1 and a
		// move of 0.3, while d and a held together give 0. The player moves before Engine.Frame,
		// so this frame's Update calls see the new position.
		float dir = 0;
		foreach (string k in keys) dir += k == "d" || k == "right" ? 1 : k == "a" || k == "left" ? -1 : 0;
		player.transform.position = player.transform.position + new Vector3(Math.Sign(dir) * WalkSpeed * Dt, 0, 0);
		Engine.Frame(Dt, keys);
	}

	static void WalkTo(float x) {
		while (player.transform.position.x < x) Frame("d");
	}

	static string OnOff(bool on) {
		return on ? "on" : "off";
	}

	// The sounds played since the last report: one-shot sound objects and the clips the player's
	// and enemy's sources play. Each is ended once heard, as a finished clip is.
	static string Sounds() {
		// Find returns one object at a time, and destroying it lets the next with the same name be
		// found, so a clip played twice is listed twice.
		List<string> heard = new List<string>();
		foreach (AudioClip clip in clips)
			for (GameObject g = GameObject.Find(clip.name); g != null; g = GameObject.Find(clip.name)) {
				heard.Add(clip.name);
				Object.Destroy(g);
			}
		// Nothing but Stop ends isPlaying, so each source is stopped once listed and the next
		// report shows only new plays.
		foreach (GameObject g in new[] { player, enemy }) {
			AudioSource source = g.transform.audio;
			if (source.isPlaying) heard.Add(source.clip.name);
			source.Stop();
		}
		return string.Join(" ", heard);
	}

	/// <summary>
	/// Facing is left only when localScale.x is negative. Flashlight2 counts as on only when its
	/// light object is active and the Light is enabled. Any enemy light colour other than blue
	/// prints as red. Sounds runs inside the argument list, so each report also clears what it
	/// heard.
	/// </summary>
	static void Report(string step) {
		Vector3 p = player.transform.position;
		Enemy e = (Enemy)enemy.GetComponent(typeof(Enemy));
		Console.WriteLine("{0,-26} player ({1:0.0}, {2:0.0}) facing {3} | camera ({4:0.0}, {5:0.0}) | battery {6:0.00}/{7:0.00}/{8:0.00} lights {9}/{10}/{11} torch {12}"
			+ " | enemy x {13:0.0} {14} row {15} light {16} | battery out {17} | platform x {18:0.0} | sounds: {19} | level '{20}'",
			step, p.x, p.y, player.transform.localScale.x >= 0 ? "right" : "left", camera.position.x, camera.position.y,
			flashlight.BatteryLife, flashlight2.BatteryLife, flashlight3.BatteryLife, OnOff(flashlight.ac.active),
			OnOff(flashlight2.Flashlight.active && flashlight2.Flashlight.enabled), OnOff(flashlight3.Flashlight.active), OnOff(torch.active),
			enemy.transform.position.x, e.friend ? "friend" : "hostile", ((AnimateTexture)enemy.GetComponent(typeof(AnimateTexture))).rowNumber,
			enemyLight.color.Equals(Color.blue) ? "blue" : "red", GameObject.Find("Battery") != null ? "yes" : "no", platform.transform.position.x, Sounds(), Application.loadedLevelName);
	}

	/// <summary>
	/// The first keyless Frame runs every script's Start before anything is reported. Each contact
	/// call delivers one message, so the enemy gets a single OnTriggerStay from the torch, not one
	/// per frame.
	/// </summary>
	static void Main() {
		Build();
		Frame();
		Report("start");
		WalkTo(6);
		Report("walked right");
		for (int i = 0; i < 5; i++) Frame();
		Report("enemy comes close");
		Engine.Stay(Col(enemy), Col(torch));
		Frame();
		Report("torch lights the enemy");
		WalkTo(11.5f);
		Engine.Exit(Col(enemy), Col(torch));
		Report("torch leaves it");
		for (int i = 0; i < 7; i++) Frame("d");
		Report("0.7 s later");
		while (flashlight.BatteryLife > 0.14f) Frame();
		Frame();
		Report("battery ran down");
		WalkTo(16);
		Engine.Enter(Col(player), Col(GameObject.Find("Battery")));
		Frame();
		Report("battery picked up");
		WalkTo(22);
		Engine.Enter(Col(GameObject.Find("Checkpoint")), Col(player));
		Frame();
		Report("checkpoint");
		WalkTo(26);
		Engine.Stay(Col(player), Col(platform));
		// Space is held only in the second frame, so Input.GetKeyDown("space") is true there and
		// not in the first.
		Frame("right");
		Frame("right", "space");
		Report("on the platform");
		Engine.Enter(Col(GameObject.Find("DeathZone")), Col(player));
		Frame();
		Report("fell into the death zone");
		WalkTo(36);
		// No frame follows: loading Level2 takes the objects out of the scene, and Report still
		// reads them through the fields set in Build.
		Engine.Enter(Col(GameObject.Find("Finish")), Col(player));
		Report("finish");
	}
}
