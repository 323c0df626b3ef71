// Stand-in for the Unity engine, written for this project and not Unity's code: the components and assets
// that the scripts in src/ use. Nothing is drawn or heard; sounds print a line instead.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>Plays a named clip of a length in seconds; the speakers are a printed line.</summary>
	public class AudioSource : Behaviour {
		public string clip;
		public float length;
		float end = -1;
		public bool isPlaying => Time.time < end;
		public void Play() {
			end = Time.time + length;
			Console.WriteLine($"sound: {name} plays {clip}");
		}
		public void Stop() {
			if (isPlaying) Console.WriteLine($"sound: {name} stops {clip}");
			end = -1;
		}
	}

	/// <summary>Keeps the parameters that the scripts and the animation events read.</summary>
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => bools[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class Light : Behaviour {
		public float range = 10, intensity = 1;
	}

	public class Renderer : Behaviour { }

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class Camera : Behaviour {
		/// <summary>The camera that is rendering, while OnWillRenderObject is sent.</summary>
		public static Camera current;
	}

	/// <summary>A sphere around its object.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>A push away from the centre for one physics step, weaker with distance, none beyond the radius.</summary>
		public void AddExplosionForce(float force, Vector3 position, float radius) {
			var away = transform.position - position;
			if (away.magnitude <= radius) velocity += away.normalized * (force * (1 - away.magnitude / radius) * Time.deltaTime);
		}
	}

	public static class Physics {
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			GameObject.All<Collider>()
				.Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
	}

	/// <summary>Flat ground at a height.</summary>
	public class Terrain : Component {
		public float height;
		public static Terrain activeTerrain => GameObject.All<Terrain>().FirstOrDefault();
		public float SampleHeight(Vector3 position) => height;
	}

	public class Material : Object {
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public void SetVector(string name, Vector4 value) => vectors[name] = value;
		public Vector4 GetVector(string name) => vectors[name];
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture2D : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class GUISkin : Object { }
}
