// Stand-in for the Unity engine, written for this project and not Unity's code: the scene's game objects,
// their components and the transform that the scripts in src/ use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
		// An object tests true while it exists, as in `if (!waterBase)`.
		public static implicit operator bool(Object o) => o is not null;
		public override string ToString() => name;
	}

	public class GameObject : Object {
		/// <summary>The loaded level's game objects, in the order they were made.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public int layer;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name) => scene.Find(o => o.name == name);
		/// <summary>Every component of type T in the scene, object by object.</summary>
		internal static T[] All<T>() where T : Component => scene.SelectMany(o => o.GetComponents<T>()).ToArray();
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { name = name, gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Renderer renderer => GetComponent<Renderer>();
		public Light light => GetComponent<Light>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Renderer renderer => gameObject.renderer;
		public Light light => gameObject.light;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public ParticleSystem particleSystem => gameObject.particleSystem;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	/// <summary>Position follows the parent; rotation is the object's own and does not pass to children.</summary>
	public class Transform : Component {
		const float Degrees = 180f / MathF.PI;
		public Transform parent;
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}
		public Vector3 forward {
			get {
				float pitch = eulerAngles.x / Degrees, yaw = eulerAngles.y / Degrees;
				return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
			}
		}
		public void LookAt(Vector3 target) {
			var d = target - position;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Degrees, MathF.Atan2(d.x, d.z) * Degrees, 0);
		}
		public void Rotate(Vector3 degrees) => eulerAngles += degrees;
	}
}
