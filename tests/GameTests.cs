// Each test plays a level that the example builds, driven by the example's input lines.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static engine state (scene, input, Time.time and the scripts' static fields),
/// which is why they run one at a time; Time.time is never reset between tests.
/// </summary>
public class GameTests {
	/// <summary>
	/// Setup queues level 0, and LoadLevel then replaces it, so the empty line builds only the
	/// asked level and runs its first frame. The cursor flags are static and would otherwise carry
	/// over from the last test.
	/// </summary>
	static void Level(int level) {
		Program.Setup();
		Screen.showCursor = true;
		Screen.lockCursor = false;
		Application.LoadLevel(level);
		Program.Run("");
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static AudioSource Sound(string name, int index = 0) => Find(name).GetComponents<AudioSource>()[index];
	/// <summary>
	/// Only the last frame's drawing is searched.
	/// </summary>
	static bool Drawn(string text) => GUI.drawn.Exists(d => d.text == text);
	/// <summary>
	/// A text that was not drawn gives an all-zero rectangle, the default of the tuple.
	/// </summary>
	static Rect Shown(string text) => GUI.drawn.Find(d => d.text == text).rect;

	[Fact]
	public void MenuOpensAndClosesInstructionsStartsTheGameAndQuits() {
		Level(0);
		Assert.True(Sound("Menu").isPlaying);
		Program.Run("@470,700 Mouse0");
		// One more frame draws the state that the click left.
		Program.Run("");
		Assert.True(Drawn("instructions page") && Drawn("back"));
		Assert.False(Drawn("StartGame"));
		Program.Run("@570,700 Mouse0");
		Program.Run("");
		Assert.False(Drawn("instructions page") || Drawn("back"));
		// Engine.Frame loads at its end as well, so level 1 is loaded as soon as this line
		// returns.
		Program.Run("@470,670 Mouse0");
		Assert.Equal(1, Application.loadedLevel);
		Level(0);
		Program.Run("Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void HudCountsDownShowsTreasuresBatteryAndMap() {
		Level(1);
		Assert.True(Drawn("Time Left: 349") && Drawn("Treasures: 0 out of 4."));
		Assert.Equal(55.25f, Shown("battery life").width);
		Program.Run("F");
		// 100 frames are 2 s.
		Program.Run("x100");
		float lit = Shown("battery life").width;
		Assert.True(lit < 50);
		Program.Run("F");
		Program.Run("x100");
		Assert.True(Shown("battery life").width > lit);
		Assert.False(Drawn("small map"));
		// This is treasureC4's point, which unlocks the small map.
		Program.Run("goto -10 1 -10");
		Assert.True(Drawn("small map") && Drawn("Hold Right Click to Enlarge") && Drawn("Treasures: 1 out of 4."));
		Program.Run("Mouse1");
		Assert.Equal(new Rect(256, 128, 512, 512), Shown("big map"));
		Assert.False(Drawn("small map"));
		// 17200 frames are 344 s; the 100 frames after them end the game and return to the menu.
		Program.Run("x17200");
		Assert.Equal(1, Application.loadedLevel);
		Program.Run("x100");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void WinScreenRestarts() {
		Level(2);
		Program.Run("@470,475 Mouse0");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameHidesAndLocksTheCursorAndEscapeLeaves() {
		Level(1);
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		Program.Run("Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void FootstepsPlayWhileWalking() {
		Level(1);
		Program.Run("W x30");
		Assert.True(Sound("Footsteps").isPlaying);
		Program.Run("");
		Assert.False(Sound("Footsteps").isPlaying);
	}

	[Fact]
	public void TorchTogglesAndGoesOutAfterTwentySeconds() {
		Level(1);
		var torch = Find("Torch").GetComponent<Light>();
		Program.Run("F");
		Assert.True(torch.enabled && lightTorch.isOn && Sound("Torch").isPlaying);
		Program.Run("");
		Program.Run("F");
		Assert.False(torch.enabled);
		Program.Run("x100");
		Program.Run("F");
		// 990 frames are 19.8 s, so the torch is still lit; 20 more frames pass 20 s.
		Program.Run("x990");
		Assert.True(torch.enabled);
		Program.Run("x20");
		Assert.False(torch.enabled || lightTorch.isOn);
	}

	[Fact]
	public void AxeSwingsOnceAtATimeAfterTreasureOne() {
		Level(1);
		var axe = Find("Axe");
		Program.Run("Mouse0");
		Assert.False(axe.renderer.enabled || Axe.isAttacking);
		Program.Run("goto 10 1 0");
		Program.Run("Mouse0");
		Assert.True(axe.renderer.enabled && Axe.isAttacking && Sound("Axe").isPlaying);
		// Ten frames reach the end of the attack frames, but the swing lasts 25, so the next click
		// does nothing until more frames pass.
		Program.Run("x10");
		Assert.False(Axe.isAttacking);
		Program.Run("Mouse0");
		Assert.False(Axe.isAttacking);
		Program.Run("x20");
		Program.Run("Mouse0");
		Assert.True(Axe.isAttacking);
	}

	[Fact]
	public void HitBoxPushesTreasuresAndKillsOnlyInTheAttackWindow() {
		Level(1);
		Program.Run("goto 10 1 0");
		Program.Run("Mouse0");
		Assert.True(Sound("treasureC1").isPlaying);
		Assert.True(Find("treasureC1").rigidbody.velocity.z < 0);
		// The hit box, 1.5 ahead, lands on the enemy at z 30 while the attack frames are still
		// open.
		Program.Run("goto 0 1 28.5");
		Assert.True(Find("Enemy").GetComponent<Animator>().GetBool("isDead") && Sound("Enemy").isPlaying);
		Program.Run("goto 0 1 30");
		Assert.False(Sound("Player").isPlaying);

		Level(1);
		Program.Run("goto 10 1 0");
		Program.Run("goto 0 1 28.5");
		// Without a swing, the same touch does not kill.
		Assert.False(Find("Enemy").GetComponent<Animator>().GetBool("isDead"));
	}

	[Fact]
	public void EnemyChasesWithinItsRadiusAndStepsUnlessDead() {
		Level(1);
		var enemy = Find("Enemy").transform;
		Program.Run("x5");
		Assert.Equal(new Vector3(0, 0, 30), enemy.position);
		Program.Run("goto 0 1 20");
		Assert.Equal(180, enemy.eulerAngles.y, 3);
		Assert.Equal(1, enemy.position.y);
		// Within one 0.02 s frame, the enemy turned toward the player and moved 0.06 units.
		Assert.Equal(29.94, enemy.position.z, 4);
		// 25 frames are Frames(0.5f), the step interval.
		Program.Run("x25");
		Assert.True(Sound("Enemy", 1).isPlaying);
		Find("Enemy").GetComponent<Animator>().SetBool("isDead", true);
		var at = enemy.position;
		Program.Run("x5");
		Assert.Equal(at, enemy.position);
	}

	[Fact]
	public void TreasuresOpenOnceAndFinishNeedsAllFour() {
		Level(1);
		Program.Run("goto 0 1 -40");
		Assert.Equal(1, Application.loadedLevel);
		Program.Run("goto 10 1 0");
		// Stepping off and back makes a fresh OnTriggerEnter, since one is sent only on the first
		// frame of contact, and the count stays 1.
		Program.Run("goto 0 1 0");
		Program.Run("goto 10 1 0");
		Assert.True(Axe.isEnabled && Find("treasureC1").GetComponent<Animator>().GetBool("isOpen"));
		Assert.Equal(1, playerCollisions.keysObtained);
		Program.Run("goto -10 1 0");
		Assert.True(particleBehaviour.isEnabled);
		float timer = GUIGame.timer;
		Program.Run("goto 10 1 -10");
		// treasureC3 adds 60 s, less the 0.02 s frame that counted down.
		Assert.Equal(timer + 59.98, GUIGame.timer, 3);
		Program.Run("goto -10 1 -10");
		Assert.True(playerCollisions.mapAvailable);
		Program.Run("goto 0 1 -40");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LivingEnemyKillsThePlayer() {
		Level(1);
		Program.Run("goto 0 1 29");
		Assert.True(Sound("Player").isPlaying);
		Program.Run("x14");
		Assert.Equal(1, Application.loadedLevel);
		Program.Run("x4");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BlueFireNeedsTreasureTwoAndTheAxe() {
		Level(1);
		var fire = Find("BlueFire").GetComponent<ParticleSystem>();
		Assert.False(fire.enableEmission);
		Program.Run("goto -10 1 0");
		Program.Run("");
		Assert.False(fire.enableEmission);
		Program.Run("goto 10 1 0");
		Program.Run("");
		Assert.True(fire.enableEmission);
	}

	[Fact]
	public void HolyLightGrowsAfterTreasureTwo() {
		Level(1);
		var light = Find("HolyLight").GetComponent<Light>();
		Program.Run("goto -10 1 0");
		Program.Run("");
		Assert.Equal(30, light.range);
		Assert.Equal(0.6f, light.intensity);
	}

	[Fact]
	public void SpinnerTurnsBySpeedEachStep() {
		Level(1);
		var spinner = Find("Spinner").transform;
		float y = spinner.eulerAngles.y;
		Program.Run("x10");
		Assert.Equal(y + 20, spinner.eulerAngles.y, 3);
	}

	[Fact]
	public void WaterTileForwardsRenderingAndTheSunsDirection() {
		Level(1);
		var water = Find("Water");
		var tile = Find("WaterTile").transform;
		var camera = Find("Player").GetComponent<Camera>();
		Assert.Same(tile, water.GetComponent<PlanarReflection>().lastTile);
		Assert.Same(camera, water.GetComponent<PlanarReflection>().lastCamera);
		Assert.Same(tile, water.GetComponent<WaterBase>().lastTile);
		Assert.Same(camera, water.GetComponent<WaterBase>().lastCamera);
		var sun = Find("Sun").transform.forward;
		Assert.Equal((Vector4)sun, water.GetComponent<WaterBase>().sharedMaterial.GetVector("_WorldLightDir"));
	}
}
