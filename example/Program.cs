// The start: does Unity's part for the scripts in src/ through the stand-in engine. It builds the three
// levels in code (there are no scene files), calls the animation events that Unity's clips would, and
// plays the game from standard input, a line a frame; see README.md.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main() {
		Setup();
		string line;
		// The loop ends when Application.Quit sets the flag or input runs out; each line runs its
		// frames and then reports the state and what the last frame's OnGUI drew, since
		// Engine.Frame clears GUI.drawn before each OnGUI pass.
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Run(line);
			Console.WriteLine($"level {Application.loadedLevel}, time {Time.time:0.00} s, cursor {(Screen.showCursor ? "shown" : "hidden")} and {(Screen.lockCursor ? "locked" : "free")}");
			foreach (var (kind, text, rect) in GUI.drawn) Console.WriteLine($"  {kind} {text} {rect}");
		}
	}

	/// <summary>Registers the levels and asks for the menu, which the first frame loads.</summary>
	public static void Setup() {
		Screen.width = 1024;
		Screen.height = 768;
		// Engine.Load clears the scene and calls the builder registered under the loaded number.
		Application.levels[0] = Menu;
		Application.levels[1] = Game;
		Application.levels[2] = Win;
		// Resetting quit lets Setup run again after a run that quit, as each test calls it.
		Application.quit = false;
		// LoadLevel only records the level, so the menu is built at the start of the first frame
		// that Run drives.
		Application.LoadLevel(0);
	}

	/// <summary>One line of input: keys and mouse buttons held, @X,Y, xN, goto X Y Z and show NAME.</summary>
	public static void Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		string show = null;
		// Keys are held only for the frames of this line. Input.before still holds the last
		// frame's keys, so "F" on two lines in a row counts as one press, while "F", "" and "F"
		// count as two.
		Input.held.Clear();
		for (int i = 0; i < words.Length; i++) {
			string word = words[i];
			// goto reads the next three words and moves the Player before the frames run, so
			// collisions with the new position fire in this line. It throws if the loaded level
			// has no Player.
			if (word == "goto") GameObject.Find("Player").transform.position = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), float.Parse(words[++i]));
			else if (word == "show") show = words[++i];
			else if (word[0] == '@') {
				var xy = word.Substring(1).Split(',');
				Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
			} else if (word[0] == 'x' && int.TryParse(word.Substring(1), out int n)) frames = n;
			else Input.held.Add(Enum.Parse<KeyCode>(word));
		}
		// Frames stop early once a script quits, so the rest of an xN count is skipped.
		for (int i = 0; i < frames && !Application.quit; i++) Engine.Frame();
		if (show != null) Show(GameObject.Find(show));
	}

	/// <summary>
	/// Prints every public field, instance and static, of each component but the transform;
	/// properties such as AudioSource.isPlaying are not listed.
	/// </summary>
	static void Show(GameObject o) {
		var t = o.transform;
		Console.WriteLine($"{o.name}: position {t.position}, rotation {t.eulerAngles}, scale {t.localScale}");
		foreach (var c in o.GetComponents<Component>().Where(c => c != t))
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				Console.WriteLine($"  {c.GetType().Name}.{f.Name} = {f.GetValue(c)}");
	}

	/// <summary>
	/// The parent is set first so that x, y and z are taken relative to it.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null) {
		var o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Each call adds another AudioSource, and GetComponents returns them in the order added, so
	/// Sound(enemy, ...) makes "enemy death" index 0 and "enemy steps" index 1.
	/// </summary>
	static void Sound(GameObject o, string clip, float length) {
		var source = o.AddComponent<AudioSource>();
		source.clip = clip;
		source.length = length;
	}

	/// <summary>
	/// The name is what GUI.DrawTexture records and what the tests look for, as in "battery life".
	/// </summary>
	static Texture2D Texture(string name) => new Texture2D { name = name };

	static void Menu() {
		var menu = Make("Menu", 0, 0, 0);
		Sound(menu, "menu music", 120);
		Sound(menu, "click", 0.2f);
		var gui = menu.AddComponent<GUIMenu>();
		gui.skin = new GUISkin { name = "menu skin" };
		gui.bgTexture = Texture("menu background");
		gui.titleTexture = Texture("title");
		gui.instructionsTexture = Texture("instructions page");
	}

	static void Game() {
		Make("Terrain", 0, 0, 0).AddComponent<Terrain>();

		var player = Make("Player", 0, 1, 0);
		Sound(player, "death", 1);
		Sound(player, "treasure opening", 1);
		player.AddComponent<Collider>();
		player.AddComponent<Camera>();
		player.AddComponent<Main>();
		var collisions = player.AddComponent<playerCollisions>();

		var steps = Make("Footsteps", 0, -1, 0, player);
		Sound(steps, "steps", 0.5f);
		steps.AddComponent<Footsteps>();

		var torch = Make("Torch", 0.4f, 0, 0.5f, player);
		Sound(torch, "torch switch", 0.2f);
		torch.AddComponent<lightTorch>().torch = torch.AddComponent<Light>();
		var fire = Make("BlueFire", 0, 0.3f, 0, torch);
		fire.AddComponent<ParticleSystem>();
		fire.AddComponent<particleBehaviour>().particles = fire;

		var axe = Make("Axe", -0.4f, 0, 0.6f, player);
		Sound(axe, "swing", 0.4f);
		axe.AddComponent<Animator>();
		axe.AddComponent<Renderer>();
		axe.AddComponent<Axe>();
		// The Axe on this object sends AnimationEvents down its axe branch.
		axe.AddComponent<AnimationEvents>();

		// The hit box sits 1.5 units ahead of the player in z.
		var hitBox = Make("HitBoxAxe", 0, 0, 1.5f, player);
		hitBox.AddComponent<Renderer>();
		hitBox.AddComponent<Collider>();
		hitBox.AddComponent<HitBoxAxe>();

		var hud = Make("HUD", 0, 0, 0);
		Sound(hud, "game music", 400);
		var gui = hud.AddComponent<GUIGame>();
		gui.skin = new GUISkin { name = "game skin" };
		gui.batBarTex = Texture("battery bar");
		gui.batLifeTex = Texture("battery life");
		gui.mapSmallTex = Texture("small map");
		gui.mapBigTex = Texture("big map");

		var treasures = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// i = 0 to 3 gives (10, 1, 0), (-10, 1, 0), (10, 1, -10) and (-10, 1, -10), the points
			// the tests go to for treasureC1 to treasureC4.
			treasures[i] = Make("treasureC" + (i + 1), i % 2 == 0 ? 10 : -10, 1, i < 2 ? 0 : -10);
			treasures[i].layer = 11;
			treasures[i].AddComponent<Collider>();
			treasures[i].AddComponent<Animator>();
			Sound(treasures[i], "treasure hit", 0.5f);
			// A Rigidbody's velocity is applied to its position every frame by Engine.Frame.
			treasures[i].AddComponent<Rigidbody>();
		}
		collisions.T1 = treasures[0];
		collisions.T2 = treasures[1];
		collisions.T3 = treasures[2];
		collisions.T4 = treasures[3];

		var enemy = Make("Enemy", 0, 0, 30);
		enemy.layer = 12;
		enemy.transform.localScale = new Vector3(1, 4, 1);
		Sound(enemy, "enemy death", 1);
		Sound(enemy, "enemy steps", 0.3f);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Enemy>().character = player;
		// With no Axe here, AnimationEvents takes its enemy branch.
		enemy.AddComponent<AnimationEvents>();

		var holyLight = Make("HolyLight", 0, 5, 10);
		holyLight.AddComponent<Light>();
		holyLight.AddComponent<HolyLightBehaviour>().holyLight = holyLight;

		var spinner = Make("Spinner", 5, 1, 5);
		spinner.AddComponent<SimpleRotation>().obj = spinner.transform;

		var sun = Make("Sun", 0, 50, 0);
		sun.transform.eulerAngles = new Vector3(50, 30, 0);
		sun.AddComponent<Light>();
		var water = Make("Water", 20, 0, -20);
		water.AddComponent<WaterBase>().sharedMaterial = new Material { name = "water" };
		water.AddComponent<PlanarReflection>();
		water.AddComponent<SpecularLighting>().specularLight = sun.transform;
		var tile = Make("WaterTile", 0, 0, 0, water);
		tile.AddComponent<Renderer>();
		// Having a Renderer makes Engine.Frame send OnWillRenderObject to this tile for each
		// camera.
		tile.AddComponent<WaterTile>();

		Make("finish", 0, 1, -40).AddComponent<Collider>();
	}

	static void Win() {
		var win = Make("Win", 0, 0, 0);
		Sound(win, "win music", 120);
		Sound(win, "button", 0.2f);
		var gui = win.AddComponent<GUIWin>();
		gui.skin = new GUISkin { name = "win skin" };
		gui.bgTexture = Texture("win background");
		gui.ywTexture = Texture("you win");
	}
}

/// <summary>Unity's animation clips call these events: the axe's swing ends its attack frames 0.2 s in and
/// itself 0.5 s in; a living enemy within its 18 units steps every 0.5 s.</summary>
public class AnimationEvents : MonoBehaviour {
	/// <summary>
	/// Counts the axe's consecutive swinging frames, or, for an enemy, the frames in which it was
	/// alive and within 18 units.
	/// </summary>
	int frames;

	/// <summary>
	/// At 0.02 s a frame, 0.2 s is 10 frames and 0.5 s is 25.
	/// </summary>
	static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

	void Update() {
		var anim = GetComponent<Animator>();
		var axe = GetComponent<Axe>();
		if (axe) {
			// The count resets once the swing stops, so each swing ends its attack frames on its
			// 10th swinging frame and itself on its 25th.
			frames = anim.GetBool("isSwinging") ? frames + 1 : 0;
			if (frames == Frames(0.2f)) axe.EndAttackFrames();
			if (frames == Frames(0.5f)) axe.EndSwing();
		} else if (!anim.GetBool("isDead") && anim.GetFloat("DistanceToChar") <= 18 && ++frames % Frames(0.5f) == 0) {
			GetComponent<Enemy>().Stepping();
		}
	}
}
