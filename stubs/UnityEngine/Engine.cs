// Stand-in for the Unity engine, written for this project and not Unity's code: the frame loop, levels,
// input, screen and immediate-mode GUI. The start registers the levels and feeds the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Sends a message by name to each script of the object that has it, private or public.</summary>
		static void Send(GameObject o, string message, params object[] args) {
			foreach (var script in o.GetComponents<MonoBehaviour>()) Call(script, message, args);
		}

		static void Call(MonoBehaviour script, string message, object[] args) =>
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);

		static void SendAll(string message) {
			foreach (var o in GameObject.scene.ToArray()) Send(o, message);
		}

		/// <summary>One frame of Time.deltaTime; a level load asked for in it takes effect at its end.</summary>
		public static void Frame() {
			Load();
			foreach (var script in GameObject.All<MonoBehaviour>().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start", null);
			}
			SendAll("Update");
			SendAll("FixedUpdate");
			foreach (var body in GameObject.All<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;

			var colliders = GameObject.All<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;

			foreach (var camera in GameObject.All<Camera>()) {
				Camera.current = camera;
				foreach (var o in GameObject.scene.Where(o => o.renderer && o.renderer.enabled).ToArray()) Send(o, "OnWillRenderObject");
			}
			Camera.current = null;

			GUI.drawn.Clear();
			SendAll("OnGUI");

			Time.time += Time.deltaTime;
			Input.before = new HashSet<KeyCode>(Input.held);
			Load();
		}

		static void Load() {
			if (Application.next is not int level) return;
			Application.next = null;
			GameObject.scene.Clear();
			Application.loadedLevel = level;
			Console.WriteLine($"level {level} loads");
			Application.levels[level]();
		}
	}

	public static class Application {
		/// <summary>The builders of the levels, by number, that the start registers.</summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel = -1;
		/// <summary>Set by Quit: the run ends.</summary>
		public static bool quit;
		internal static int? next;
		public static void LoadLevel(int level) => next = level;
		public static void Quit() {
			Console.WriteLine("quit");
			quit = true;
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;
		public static float time;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	public static class Screen {
		public static int width, height;
		public static bool showCursor = true, lockCursor;
	}

	/// <summary>What the start says is held in this frame; the mouse is in screen pixels from the top left.</summary>
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
		public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
	}

	/// <summary>Keeps what OnGUI draws, with its screen rectangle, instead of drawing it.</summary>
	public static class GUI {
		public static GUISkin skin;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
		static Stack<(Rect area, Rect clip)> groups = new Stack<(Rect, Rect)>();

		static Rect Place(Rect r, out Rect shown) {
			if (groups.Count == 0) return shown = r;
			var (area, clip) = groups.Peek();
			r.x += area.x;
			r.y += area.y;
			float x = Math.Max(r.x, clip.x), y = Math.Max(r.y, clip.y);
			shown = new Rect(x, y, Math.Max(0, Math.Min(r.x + r.width, clip.x + clip.width) - x),
				Math.Max(0, Math.Min(r.y + r.height, clip.y + clip.height) - y));
			return r;
		}

		static Rect Draw(string kind, string text, Rect r) {
			Place(r, out var shown);
			drawn.Add((kind, text, shown));
			return shown;
		}

		public static void BeginGroup(Rect r) => groups.Push((Place(r, out var shown), shown));
		public static void EndGroup() => groups.Pop();
		public static void DrawTexture(Rect r, Texture2D texture) => Draw("texture", texture.name, r);
		public static void Box(Rect r, string text) => Draw("box", text, r);
		/// <summary>True in the frame where mouse button 0 goes down inside it.</summary>
		public static bool Button(Rect r, string text) {
			var s = Draw("button", text, r);
			var m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && m.x >= s.x && m.x < s.x + s.width && m.y >= s.y && m.y < s.y + s.height;
		}
	}
}
