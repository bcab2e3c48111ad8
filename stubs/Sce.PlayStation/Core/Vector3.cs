// Stand-in for the console SDK: three-component vector.
using System;

namespace Sce.PlayStation.Core
{
	public struct Vector3 : IEquatable<Vector3>
	{
		public float X;
		public float Y;
		public float Z;

		public static readonly Vector3 Zero = new Vector3(0.0f, 0.0f, 0.0f);

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		// (X, Y, Z, 1): the vector as a point.
		public Vector4 Xyz1 { get { return new Vector4(X, Y, Z, 1.0f); } }

		public float Dot(Vector3 v) { return X * v.X + Y * v.Y + Z * v.Z; }
		public float Length() { return MathF.Sqrt(X * X + Y * Y + Z * Z); }

		// Returns a unit-length copy; this vector is left as it is.
		public Vector3 Normalize()
		{
			Vector3 r;
			Normalize(ref this, out r);
			return r;
		}

		public static void Normalize(ref Vector3 a, out Vector3 r)
		{
			float f = 1.0f / MathF.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
			r = new Vector3(a.X * f, a.Y * f, a.Z * f);
		}

		public static void Add(ref Vector3 a, ref Vector3 b, out Vector3 r) { r = new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static void Subtract(ref Vector3 a, ref Vector3 b, out Vector3 r) { r = new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static void Multiply(ref Vector3 a, float f, out Vector3 r) { r = new Vector3(a.X * f, a.Y * f, a.Z * f); }

		public static void Lerp(ref Vector3 a, ref Vector3 b, float f, out Vector3 r)
		{
			r = new Vector3(a.X + (b.X - a.X) * f, a.Y + (b.Y - a.Y) * f, a.Z + (b.Z - a.Z) * f);
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			Vector3 r;
			Cross(ref a, ref b, out r);
			return r;
		}

		public static void Cross(ref Vector3 a, ref Vector3 b, out Vector3 r)
		{
			r = new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public bool Equals(Vector3 v) { return this == v; }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return HashCode.Combine(X, Y, Z); }
		public override string ToString() { return "(" + X + "," + Y + "," + Z + ")"; }
	}
}
