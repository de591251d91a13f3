/*
 * Runs the same enemy checks on the three enemy variants, chosen by Type. The Enemy helper builds
 * the player, torch, spawn points and battery prefab through Level, adds the variant by reflection
 * and wires whichever fields it has. Friend and Speed read the variant's friend and moveSpeed
 * fields by name, and Looks checks each variant's own way of showing its state. Time moves only
 * through Engine.Frame, and contacts only through Engine.Stay and Exit.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : Level {
	GameObject enemy, battery;
	Transform spawn, batterySpawn;
	/// <summary>
	/// Enemy01 is checked by which of these two materials its renderer holds; the other variants
	/// lack these fields, and Wire skips them.
	/// </summary>
	Material friendChar = new Material { name = "friendChar" }, enemyChar = new Material { name = "enemyChar" };

	// An enemy of the given variant at x 0 beside the player, wired as its scene would.
	MonoBehaviour Enemy(Type variant, float playerX = 5, float range = 10) {
		Player().transform.position = new Vector3(playerX, 0, 0);
		spawn = Obj("Spawn", "Untagged", -20, 2).transform;
		batterySpawn = Obj("BatterySpawn", "Untagged", 7, 1).transform;
		battery = BatteryPrefab();
		enemy = Obj("Enemy", "Enemy");
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<AnimateTexture>();
		enemy.AddComponent<AudioSource>();
		// AddComponent<T> is called through reflection because the variant is known only as a
		// Type. Awake runs inside it, before Wire.
		MonoBehaviour script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(variant).Invoke(enemy, null);
		Wire(script, new { Player = player, spawnPoint = spawn, target = player.transform, range, battery, batterySpawn, TorchTrigger = torch,
			change = Clip("change"), chase = Clip("chase"), die = Clip("die"), friendChar, enemyChar, battery01 = BatteryPrefab("Battery01"), batterySpawn01 = spawn });
		return script;
	}

	static int Row(MonoBehaviour script) {
		return ((AnimateTexture)script.GetComponent(typeof(AnimateTexture))).rowNumber;
	}

	// The variant's own look: Enemy01 swaps its material, the others their sprite row.
	void Looks(MonoBehaviour script, bool friendly) {
		if (script is Enemy01) Assert.Same(friendly ? friendChar : enemyChar, enemy.transform.renderer.material);
		else Assert.Equal(friendly ? 1 : 0, Row(script));
	}

	/// <summary>
	/// The casts here and in Speed need friend to be a bool field and moveSpeed an int field on
	/// every variant.
	/// </summary>
	static bool Friend(MonoBehaviour script) {
		return (bool)script.GetType().GetField("friend").GetValue(script);
	}

	static int Speed(MonoBehaviour script) {
		return (int)script.GetType().GetField("moveSpeed").GetValue(script);
	}

	[Theory]
	[InlineData(typeof(Enemy))]
	[InlineData(typeof(Enemy01))]
	[InlineData(typeof(EnemyL3))]
	public void J11_EnemyChasesAlongXWithinRange(Type variant) {
		// The player is at x 5 and the range is 10. Half a second at speed 3 brings the enemy to
		// 1.5, and with the player at -5 it comes back to 0. With the player straight above, it
		// stays put; at 20 the player is out of range, so the enemy ends at the origin with y and
		// z unchanged.
		Enemy(variant);
		Engine.Frame(0.5f);
		Assert.Equal(1.5f, enemy.transform.position.x);
		player.transform.position = new Vector3(-5, 0, 0);
		Engine.Frame(0.5f);
		Assert.Equal(0, enemy.transform.position.x);
		player.transform.position = new Vector3(0, 3, 0);
		Engine.Frame(0.5f);
		player.transform.position = new Vector3(20, 0, 0);
		Engine.Frame(0.5f);
		Assert.Equal(new Vector3(0, 0, 0), enemy.transform.position);
	}

	[Theory]
	[InlineData(typeof(Enemy))]
	[InlineData(typeof(Enemy01))]
	[InlineData(typeof(EnemyL3))]
	public void J12_TorchBefriendsUntilItLeavesOrGoesOff(Type variant) {
		MonoBehaviour script = Enemy(variant);
		// A zero-length frame runs Start without moving the enemy.
		Engine.Frame(0);
		Engine.Stay(enemy.transform.collider, torch.transform.collider);
		Assert.True(Friend(script));
		Assert.Equal(0, Speed(script));
		Looks(script, true);
		if (!(script is Enemy01)) Assert.True(enemy.transform.audio.clip.name == "change" && enemy.transform.audio.isPlaying);

		Engine.Exit(enemy.transform.collider, torch.transform.collider);
		Looks(script, false);
		if (!(script is Enemy01)) Assert.Equal("chase", enemy.transform.audio.clip.name);
		// The look and the clip change at the exit itself, but befriending ends some time after
		// 0.25 s and by 0.5 s.
		Engine.Frame(0.25f);
		Assert.True(Friend(script) && Speed(script) == 0);
		Engine.Frame(0.25f);
		Assert.True(!Friend(script) && Speed(script) == 3);

		Engine.Stay(enemy.transform.collider, torch.transform.collider);
		// The Stay arrived while the torch was active. Turning the torch off and running a frame
		// of no length makes the enemy hostile again, with no wait like the one after Exit.
		torch.SetActive(false);
		Engine.Frame(0);
		Assert.True(!Friend(script) && Speed(script) == 3);
		Looks(script, false);
	}

	[Theory]
	[InlineData(typeof(Enemy))]
	[InlineData(typeof(Enemy01))]
	[InlineData(typeof(EnemyL3))]
	public void J13_HostileEnemyKillsThePlayerAndResetsTheTorch(Type variant) {
		MonoBehaviour script = Enemy(variant);
		// One second at speed 3 brings the enemy to x 3, two units from the player.
		Engine.Frame(1);
		torch.SetActive(false);
		// Everything the kill should restore is switched off first.
		flashlight.ac.active = flashlight2.Flashlight.active = flashlight2.Flashlight.enabled = flashlight3.Flashlight.active = false;
		flashlight.LightOn = flashlight2.LightOn = flashlight3.LightOn = false;
		Engine.Stay(enemy.transform.collider, player.transform.collider);

		Assert.Equal(spawn.position, player.transform.position);
		Assert.Equal(variant != typeof(Enemy01), GameObject.Find("die") != null);
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { flashlight.BatteryLife, flashlight2.BatteryLife, flashlight3.BatteryLife });
		Assert.True(flashlight.LightOn && flashlight2.LightOn && flashlight3.LightOn && torch.active);
		foreach (Light l in new[] { flashlight.ac, flashlight2.Flashlight, flashlight3.Flashlight })
			Assert.True(l.enabled && l.active);
		Assert.Equal(batterySpawn.position, GameObject.Find("Battery").transform.position);
		Assert.Equal(variant == typeof(EnemyL3), GameObject.Find("Battery01") != null);

		// A battery named Battery is out: no other is spawned.
		Engine.Stay(enemy.transform.collider, player.transform.collider);
		UnityEngine.Object.Destroy(GameObject.Find("Battery"));
		Assert.Null(GameObject.Find("Battery"));

		// A friend does not kill.
		Wire(script, new { friend = true });
		player.transform.position = new Vector3(3, 0, 0);
		Engine.Stay(enemy.transform.collider, player.transform.collider);
		Assert.Equal(3, player.transform.position.x);
	}

	[Fact]
	public void J14_EnemyLightIsRedWhileHostileAndBlueWhileFriend() {
		Enemy script = (Enemy)Enemy(typeof(Enemy));
		Light light = LightObj("EnemyLight");
		light.gameObject.AddComponent<EnemyLight>().enemy = enemy;
		Engine.Frame(0);
		Assert.Equal(Color.red, light.color);
		Engine.Stay(enemy.transform.collider, torch.transform.collider);
		Engine.Frame(0);
		Assert.Equal(Color.blue, light.color);
		Engine.Exit(enemy.transform.collider, torch.transform.collider);
		// The extra zero-length frame lets EnemyLight update once more after the enemy has turned
		// back.
		Engine.Frame(0.5f);
		Engine.Frame(0);
		Assert.Equal(Color.red, light.color);
	}
}
