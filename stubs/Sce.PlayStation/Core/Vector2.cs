// Stand-in for the console SDK: two-component vector.
using System;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X;
		public float Y;

		public static readonly Vector2 Zero = new Vector2(0.0f, 0.0f);

		public Vector2(float x, float y) { X = x; Y = y; }
		public Vector2(float f) { X = f; Y = f; }

		public static float Length(Vector2 a) { return MathF.Sqrt(a.X * a.X + a.Y * a.Y); }

		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.X, -a.Y); }

		public override string ToString() { return "(" + X + "," + Y + ")"; }
	}
}
