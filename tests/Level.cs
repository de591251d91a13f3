using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects a test's scripts need in code, wired as a scene's inspector would.
/// </summary>
public abstract class Level {
	protected GameObject player, torch;
	protected Flashlight flashlight;
	protected Flashlight2 flashlight2;
	protected Flashlight3 flashlight3;

	protected Level() {
		Engine.Clear();
	}

	protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Collider>();
		return g;
	}

	protected static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	protected static Light LightObj(string name) {
		return Obj(name).AddComponent<Light>();
	}

	// Sets the named public fields that the script has; a variant lacking one is left as it is.
	protected static void Wire(object script, object fields) {
		foreach (var p in fields.GetType().GetProperties())
			script.GetType().GetField(p.Name)?.SetValue(script, p.GetValue(fields));
	}

	// The player with its three flashlights, each with its own light, sharing one TorchTrigger.
	protected GameObject Player() {
		player = Obj("Player", "Player");
		player.AddComponent<AudioSource>();
		torch = Obj("TorchTrigger", "TorchTrigger");
		flashlight = player.AddComponent<Flashlight>();
		Wire(flashlight, new { ac = LightObj("Light1"), TorchTrigger = torch, torchOn = Clip("torchOn"), torchOff = Clip("torchOff"), batteryOut = Clip("batteryOut"),
			progressBarEmpty = new Texture2D(), progressBarFull = new Texture2D() });
		flashlight2 = player.AddComponent<Flashlight2>();
		Wire(flashlight2, new { Flashlight = LightObj("Light2"), TorchTrigger = torch });
		flashlight3 = player.AddComponent<Flashlight3>();
		Wire(flashlight3, new { Flashlight = LightObj("Light3"), TorchTrigger = torch });
		return player;
	}

	// A battery prefab as the pickup scenes hold it.
	protected static GameObject BatteryPrefab(string name = "Battery") {
		GameObject battery = Engine.Prefab(name);
		battery.tag = "battery";
		battery.AddComponent<Collider>();
		return battery;
	}

	// A key pressed in one frame and let go in the next.
	protected static void Press(string key) {
		Engine.Frame(0, key);
		Engine.Frame(0);
	}
}
