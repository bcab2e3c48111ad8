// Stand-in for the console SDK: rotation quaternion.
using System;

namespace Sce.PlayStation.Core
{
	public struct Quaternion
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Quaternion(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

		// Returns a unit-length copy; this quaternion is left as it is.
		public Quaternion Normalize()
		{
			float f = 1.0f / MathF.Sqrt(X * X + Y * Y + Z * Z + W * W);
			return new Quaternion(X * f, Y * f, Z * f, W * f);
		}

		// r = a * b (b's rotation is applied first).
		public static void Multiply(ref Quaternion a, ref Quaternion b, out Quaternion r)
		{
			r = new Quaternion(a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
			                   a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
			                   a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
			                   a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
		}

		// Spherical interpolation along the shorter arc.
		public static void Slerp(ref Quaternion a, ref Quaternion b, float f, out Quaternion r)
		{
			float d = a.X * b.X + a.Y * b.Y + a.Z * b.Z + a.W * b.W;
			float s = 1.0f;
			if (d < 0.0f)
			{
				d = -d;
				s = -1.0f;
			}
			float fa, fb;
			if (d > 0.9995f)
			{
				fa = 1.0f - f;
				fb = f;
			}
			else
			{
				float th = MathF.Acos(d);
				float sn = MathF.Sin(th);
				fa = MathF.Sin((1.0f - f) * th) / sn;
				fb = MathF.Sin(f * th) / sn;
			}
			fb *= s;
			r = new Quaternion(a.X * fa + b.X * fb, a.Y * fa + b.Y * fb, a.Z * fa + b.Z * fb, a.W * fa + b.W * fb);
			if (d > 0.9995f)
				r = r.Normalize();
		}

		// Rotation matrix in the Matrix4 convention (column vectors; AxisX is column X).
		public void ToMatrix4(out Matrix4 m)
		{
			float xx = X * X, yy = Y * Y, zz = Z * Z;
			float xy = X * Y, xz = X * Z, yz = Y * Z;
			float wx = W * X, wy = W * Y, wz = W * Z;
			m = Matrix4.Identity;
			m.M11 = 1.0f - 2.0f * (yy + zz); m.M12 = 2.0f * (xy + wz); m.M13 = 2.0f * (xz - wy);
			m.M21 = 2.0f * (xy - wz); m.M22 = 1.0f - 2.0f * (xx + zz); m.M23 = 2.0f * (yz + wx);
			m.M31 = 2.0f * (xz + wy); m.M32 = 2.0f * (yz - wx); m.M33 = 1.0f - 2.0f * (xx + yy);
		}

		public Matrix4 ToMatrix4()
		{
			Matrix4 m;
			ToMatrix4(out m);
			return m;
		}

		// From the rotation part (upper 3x3) of m.
		public static Quaternion FromMatrix4(Matrix4 m)
		{
			float tr = m.M11 + m.M22 + m.M33;
			float s;
			if (tr > 0.0f)
			{
				s = MathF.Sqrt(tr + 1.0f) * 2.0f;
				return new Quaternion((m.M23 - m.M32) / s, (m.M31 - m.M13) / s, (m.M12 - m.M21) / s, 0.25f * s);
			}
			if (m.M11 > m.M22 && m.M11 > m.M33)
			{
				s = MathF.Sqrt(1.0f + m.M11 - m.M22 - m.M33) * 2.0f;
				return new Quaternion(0.25f * s, (m.M21 + m.M12) / s, (m.M31 + m.M13) / s, (m.M23 - m.M32) / s);
			}
			if (m.M22 > m.M33)
			{
				s = MathF.Sqrt(1.0f + m.M22 - m.M11 - m.M33) * 2.0f;
				return new Quaternion((m.M21 + m.M12) / s, 0.25f * s, (m.M32 + m.M23) / s, (m.M31 - m.M13) / s);
			}
			s = MathF.Sqrt(1.0f + m.M33 - m.M11 - m.M22) * 2.0f;
			return new Quaternion((m.M31 + m.M13) / s, (m.M32 + m.M23) / s, 0.25f * s, (m.M12 - m.M21) / s);
		}

		public override string ToString() { return "(" + X + "," + Y + "," + Z + "," + W + ")"; }
	}
}
