/*
 * Checks the player-side behaviours (sprite-sheet animation, facing flips, camera follow, torch
 * and flashlight batteries, pickups, footstep and jump audio) by building objects through the
 * Level helpers and driving them with Engine.Frame, Engine.Stay, Engine.Enter and Press. Each test
 * builds its own scene, steps it frame by frame, and asserts on transforms, light state, audio
 * clips or the recorded GUI draws.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Level {
	[Fact]
	public void J1_AnimateTextureShowsTheFrameOfTheSheet() {
		GameObject g = Obj("Sprite");
		Material material = g.AddComponent<Renderer>().material;
		g.AddComponent<AnimateTexture>().totalCells = 16;
		// Sixteen cells give a 4 by 4 sheet, so each cell is 0.25 in both axes; frame 5 is column
		// 1 and row 1, giving x 0.25 and, counting rows down from the top, y 1 - 2 * 0.25 = 0.5.
		Engine.Frame(0.5f);	// frame 5 at 10 fps
		Assert.Equal(new Vector2(0.25f, 0.5f), material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.25f), material.GetTextureScale("_MainTex"));
	}

	[Fact]
	public void J2_TextureFlipFacesTheWalkingDirectionArrowsWinning() {
		GameObject g = Obj("Player");
		// A width of 2 shows that the flip keeps the magnitude and changes only the sign.
		g.transform.localScale = new Vector3(2, 1, 1);
		g.AddComponent<TextureFlip>();
		Engine.Frame(0, "a");
		Assert.Equal(-2, g.transform.localScale.x);
		Engine.Frame(0, "d");
		Assert.Equal(2, g.transform.localScale.x);
		// When both are held, the arrow key's direction wins over a or d.
		Engine.Frame(0, "d", "left");
		Assert.Equal(-2, g.transform.localScale.x);
		Engine.Frame(0, "a", "right");
		Assert.Equal(2, g.transform.localScale.x);
	}

	[Fact]
	public void J3_PlayerAnimateWalksOnMoveKeysAndIdlesOnSpace() {
		GameObject g = Obj("Player");
		g.AddComponent<Renderer>();
		AnimateTexture animation = g.AddComponent<AnimateTexture>();
		g.AddComponent<PlayerAnimate>();
		Engine.Frame(0, "d");
		Assert.Equal(1, animation.rowNumber);
		Engine.Frame(0);
		Assert.Equal(0, animation.rowNumber);
		Engine.Frame(0, "left");
		Assert.Equal(1, animation.rowNumber);
		// Space forces the idle row even while a is held.
		Engine.Frame(0, "a", "space");
		Assert.Equal(0, animation.rowNumber);
	}

	[Fact]
	public void J4_CameraFollowsThePlayerFiveUnitsAbove() {
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<followOnX>().target = Obj("Player", "Player", 3, 1);
		Engine.Frame(0);
		// The camera takes the target's x, sits 5 above the target's y of 1, and keeps its own z
		// of -10.
		Assert.Equal(new Vector3(3, 6, -10), camera.transform.position);
	}

	[Fact]
	public void J5_TorchLightsFollowFacing() {
		GameObject g = Obj("Player");
		Light right = LightObj("Right"), left = LightObj("Left");
		right.gameObject.AddComponent<torchChange>().Player = g.transform;
		left.gameObject.AddComponent<torchChange01>().Player = g.transform;
		Engine.Frame(0);
		Assert.True(right.enabled && !left.enabled);
		// A negative x scale counts as facing left and swaps which torch light is enabled.
		g.transform.localScale = new Vector3(-1, 1, 1);
		Engine.Frame(0);
		Assert.True(!right.enabled && left.enabled);
	}

	[Fact]
	public void J6_FlashlightDrainsFlickersDiesAndTogglesOnF() {
		Player();
		Engine.Frame(1);
		// One second drains 0.1, so a full charge of 1 falls to 0.9.
		Assert.Equal(0.9f, flashlight.BatteryLife, 4);
		flashlight.BatteryLife = 0.1795f;
		// A charge of 0.1795 leaves the light off, while 0.175 turns it back on, so the flicker
		// depends on the exact charge.
		Engine.Frame(0);
		Assert.False(flashlight.ac.active);
		flashlight.BatteryLife = 0.175f;
		Engine.Frame(0);
		Assert.True(flashlight.ac.active);

		flashlight.BatteryLife = 0.5f;
		Press("f");
		Assert.True(!flashlight.LightOn && !flashlight.ac.active && !torch.active);
		Assert.Equal("torchOff", flashlight.audio.clip.name);
		Press("f");
		Assert.True(flashlight.LightOn && flashlight.ac.active && torch.active);
		Assert.Equal("torchOn", flashlight.audio.clip.name);

		// At 0.14 both the flashlight and the torch go dark, and pressing f then plays the
		// batteryOut clip instead of toggling.
		flashlight.BatteryLife = 0.14f;
		Engine.Frame(0);
		Assert.True(!flashlight.ac.active && !torch.active);
		Press("f");
		Assert.Equal("batteryOut", flashlight.audio.clip.name);
		Assert.True(flashlight.audio.isPlaying);
	}

	[Fact]
	public void J7_BatteryBarShowsTheChargeAsWidth() {
		Player();
		Engine.Frame(0);
		flashlight.BatteryLife = 0.5f;
		Engine.Frame(0);
		// The first draw is the 60-wide background at (20, 40); the second is the full-bar texture
		// scaled by charge, so 0.5 gives 60 * 0.5 = 30.
		Assert.Equal(new Rect(20, 40, 60, 20), GUI.drawn[0].Key);
		Assert.Equal(new Rect(20, 40, 30, 20), GUI.drawn[1].Key);
		Assert.Same(flashlight.progressBarFull, GUI.drawn[1].Value);
	}

	[Theory]
	[InlineData("battery")]
	[InlineData("catcher")]
	public void J8_PickupRechargesAllThreeFlashlights(string tag) {
		Player();
		Engine.Frame(0);
		// Every light is switched off first so the assertions prove that the pickup turns them
		// back on.
		flashlight.ac.active = flashlight2.Flashlight.active = flashlight2.Flashlight.enabled = flashlight3.Flashlight.active = torch.active = false;
		flashlight.LightOn = flashlight2.LightOn = flashlight3.LightOn = false;
		flashlight.BatteryLife = flashlight2.BatteryLife = flashlight3.BatteryLife = 0.1f;
		// Either tag triggers the same recharge to 1 and relights all three flashlights and the
		// torch.
		Engine.Enter(player.transform.collider, Obj("Pickup", tag).transform.collider);
		Assert.True(flashlight.LightOn && flashlight2.LightOn && flashlight3.LightOn && torch.active);
		Assert.True(flashlight.ac.active && flashlight2.Flashlight.active && flashlight2.Flashlight.enabled && flashlight3.Flashlight.active);
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { flashlight.BatteryLife, flashlight2.BatteryLife, flashlight3.BatteryLife });
	}

	[Fact]
	public void J9_SecondAndThirdLightsFlickerAndToggleWithoutDeadCheck() {
		Player();
		Engine.Frame(1);
		Assert.Equal(0.9f, flashlight2.BatteryLife, 4);
		Assert.Equal(0.9f, flashlight3.BatteryLife, 4);
		flashlight2.BatteryLife = flashlight3.BatteryLife = 0.1795f;
		Engine.Frame(0);
		Assert.True(!flashlight2.Flashlight.enabled && !flashlight3.Flashlight.active);

		flashlight2.BatteryLife = flashlight3.BatteryLife = 0.5f;
		Press("f");
		Assert.True(!flashlight2.LightOn && !flashlight2.Flashlight.active);
		Assert.True(!flashlight3.LightOn && !flashlight3.Flashlight.active);
		// At 0.1, below the level at which the first flashlight goes dark, f still turns these two
		// back on.
		flashlight2.BatteryLife = flashlight3.BatteryLife = 0.1f;
		Press("f");
		Assert.True(flashlight2.LightOn && flashlight2.Flashlight.active);
		Assert.True(flashlight3.LightOn && flashlight3.Flashlight.active);
	}

	[Fact]
	public void J10_ToggleTriggerSwitchesTheTorchTriggerOnF() {
		GameObject trigger = Obj("TorchTrigger", "TorchTrigger");
		Obj("Player").AddComponent<toggleTrigger>().TorchTrigger = trigger;
		// Each press of f inverts the trigger's active state, starting from active.
		Press("f");
		Assert.False(trigger.active);
		Press("f");
		Assert.True(trigger.active);
	}

	[Fact]
	public void J23_JumpStepPlaysStepsWhileGroundedAndJumpOnSpace() {
		GameObject g = Obj("Player", "Player", 4, 1);
		AudioSource audio = g.AddComponent<AudioSource>();
		jumpStep steps = g.AddComponent<jumpStep>();
		steps.step = Clip("step");
		steps.jump = Clip("jump");
		Collider platform = Obj("Platform", "platform").transform.collider;
		// Staying on a platform counts as grounded, so moving plays the step clip.
		Engine.Stay(g.transform.collider, platform);
		Engine.Frame(0, "right");
		Assert.True(audio.isPlaying);
		Assert.Same(steps.step, audio.clip);
		Engine.Frame(0);
		Assert.False(audio.isPlaying);
		Engine.Frame(0, "left");
		// Contact with an untagged wall does not count as ground, so walking stays silent.
		Engine.Stay(g.transform.collider, Obj("Wall").transform.collider);
		Engine.Frame(0, "left");
		Assert.False(audio.isPlaying);
		Engine.Frame(0, "space");
		// Space spawns an object named jump at the player's position.
		Assert.Equal(new Vector3(4, 1, 0), GameObject.Find("jump").transform.position);
	}

	[Fact]
	public void J24_PlayerGroundedChecksGroundAndPlaysStepsAndJump() {
		GameObject feet = Obj("Feet", "Untagged", 2, 0);
		AudioSource audio = feet.AddComponent<AudioSource>();
		playerGrounded grounded = feet.AddComponent<playerGrounded>();
		grounded.step = Clip("step");
		grounded.jump = Clip("jump");
		Engine.Stay(feet.transform.collider, Obj("Ground").transform.collider);
		Assert.True(grounded.isGrounded);
		// Contact with a Player-tagged object clears isGrounded.
		Engine.Stay(feet.transform.collider, Obj("Player", "Player").transform.collider);
		Assert.False(grounded.isGrounded);
		Engine.Frame(0, "left");
		Assert.True(audio.isPlaying);
		Assert.Same(grounded.step, audio.clip);
		Engine.Frame(0);
		Assert.False(audio.isPlaying);
		Engine.Frame(0, "space");
		// The jump object appears at the feet position (2, 0, 0).
		Assert.Equal(new Vector3(2, 0, 0), GameObject.Find("jump").transform.position);
	}
}
