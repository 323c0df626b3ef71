// Stand-in for the Unity engine, written for this project and not Unity's code: the value types that the
// scripts in src/ use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static implicit operator Vector4(Vector3 v) => new Vector4 { x = v.x, y = v.y, z = v.z };
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector4 {
		public float x, y, z, w;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##} x {height:0.##})";
	}

	public static class Mathf {
		public static float Floor(float f) => MathF.Floor(f);
	}

	public enum KeyCode { W, A, S, D, F, Escape, Mouse0, Mouse1 }

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored, unlike Unity, where adding a script with this attribute also adds
		/// the required component.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
