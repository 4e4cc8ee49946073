// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Matrix4x4, Rect, Mathf, Random):
// only the members the game's scripts use, written from those callers.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);
		public static Vector3 operator / (Vector3 v, float f) => new Vector3 (v.x / f, v.y / f, v.z / f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	/// <summary>Only copied from one transform to another.</summary>
	public struct Quaternion
	{
	}

	/// <summary>Indexed [row, column]; MultiplyPoint divides by w, and the inverse of a singular matrix is zero.</summary>
	public struct Matrix4x4
	{
		System.Numerics.Matrix4x4 v;
		public float this [int row, int column] { get => v [row, column]; set => v [row, column] = value; }
		public Matrix4x4 inverse => System.Numerics.Matrix4x4.Invert (v, out var inv) ? new Matrix4x4 { v = inv } : new Matrix4x4 ();
		public Vector3 MultiplyPoint (Vector3 p)
		{
			var m = v;
			float Row (int r) => m [r, 0] * p.x + m [r, 1] * p.y + m [r, 2] * p.z + m [r, 3];
			float w = Row (3);
			// In this stub a w of zero gives the zero vector, unlike Unity, which divides by w and
			// so gives infinite or NaN coordinates.
			w = w == 0 ? 0 : 1f / w;
			return new Vector3 (Row (0) * w, Row (1) * w, Row (2) * w);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator == (Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator != (Rect a, Rect b) => !(a == b);
		public override bool Equals (object o) => o is Rect r && r == this;
		public override int GetHashCode () => System.HashCode.Combine (x, y, width, height);
	}

	public static class Mathf
	{
		/// <summary>
		/// This stub does not clamp the result to 0..length, unlike Unity, which does.
		/// </summary>
		public static float Repeat (float t, float length) => t - (float)System.Math.Floor (t / length) * length;
	}

	public static class Random
	{
		static System.Random generator;
		/// <summary>Integer range with the maximum excluded.</summary>
		public static int Range (int min, int max) => max <= min ? min : (generator ??= new System.Random ()).Next (min, max);
	}
}
