// Stand-in for the console SDK: 4x4 matrix.
using System;

namespace Sce.PlayStation.Core
{
	// Convention: the matrix acts on column vectors (p' = M * p), and field Mcr is the element in
	// column c, row r. So column X is (M11, M12, M13, M14) and the translation is column W,
	// (M41, M42, M43): AxisX/Y/Z/W are the first three rows of columns X/Y/Z/W, ColumnW holds the
	// translation, RowY is (M12, M22, M32, M42). A.Multiply(B) is A * B (B is applied first).
	public struct Matrix4
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		public static readonly Matrix4 Identity = new Matrix4 { M11 = 1.0f, M22 = 1.0f, M33 = 1.0f, M44 = 1.0f };
		public static readonly Matrix4 Zero = new Matrix4();

		public Vector3 AxisX
		{
			get { return new Vector3(M11, M12, M13); }
			set { M11 = value.X; M12 = value.Y; M13 = value.Z; }
		}

		public Vector3 AxisY
		{
			get { return new Vector3(M21, M22, M23); }
			set { M21 = value.X; M22 = value.Y; M23 = value.Z; }
		}

		public Vector3 AxisZ
		{
			get { return new Vector3(M31, M32, M33); }
			set { M31 = value.X; M32 = value.Y; M33 = value.Z; }
		}

		public Vector3 AxisW
		{
			get { return new Vector3(M41, M42, M43); }
			set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
		}

		public Vector4 ColumnW
		{
			get { return new Vector4(M41, M42, M43, M44); }
			set { M41 = value.X; M42 = value.Y; M43 = value.Z; M44 = value.W; }
		}

		public Vector4 RowY
		{
			get { return new Vector4(M12, M22, M32, M42); }
			set { M12 = value.X; M22 = value.Y; M32 = value.Z; M42 = value.W; }
		}

		public Vector4 RowW
		{
			get { return new Vector4(M14, M24, M34, M44); }
			set { M14 = value.X; M24 = value.Y; M34 = value.Z; M44 = value.W; }
		}

		// Element at row r, column c (both 0..3).
		float Get(int r, int c)
		{
			switch (c * 4 + r)
			{
				case 0: return M11; case 1: return M12; case 2: return M13; case 3: return M14;
				case 4: return M21; case 5: return M22; case 6: return M23; case 7: return M24;
				case 8: return M31; case 9: return M32; case 10: return M33; case 11: return M34;
				case 12: return M41; case 13: return M42; case 14: return M43; default: return M44;
			}
		}

		void Set(int r, int c, float f)
		{
			switch (c * 4 + r)
			{
				case 0: M11 = f; break; case 1: M12 = f; break; case 2: M13 = f; break; case 3: M14 = f; break;
				case 4: M21 = f; break; case 5: M22 = f; break; case 6: M23 = f; break; case 7: M24 = f; break;
				case 8: M31 = f; break; case 9: M32 = f; break; case 10: M33 = f; break; case 11: M34 = f; break;
				case 12: M41 = f; break; case 13: M42 = f; break; case 14: M43 = f; break; default: M44 = f; break;
			}
		}

		// this * m
		public Matrix4 Multiply(Matrix4 m)
		{
			Matrix4 r = new Matrix4();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					float f = 0.0f;
					for (int k = 0; k < 4; k++)
						f += Get(i, k) * m.Get(k, j);
					r.Set(i, j, f);
				}
			return r;
		}

		public Vector3 TransformPoint(Vector3 v)
		{
			return new Vector3(M11 * v.X + M21 * v.Y + M31 * v.Z + M41,
			                   M12 * v.X + M22 * v.Y + M32 * v.Z + M42,
			                   M13 * v.X + M23 * v.Y + M33 * v.Z + M43);
		}

		// Direction: rotation and scale only, no translation.
		public static void TransformVector(ref Matrix4 m, ref Vector3 v, out Vector3 r)
		{
			r = new Vector3(m.M11 * v.X + m.M21 * v.Y + m.M31 * v.Z,
			                m.M12 * v.X + m.M22 * v.Y + m.M32 * v.Z,
			                m.M13 * v.X + m.M23 * v.Y + m.M33 * v.Z);
		}

		// General inverse (Gauss-Jordan with partial pivoting); a singular matrix gives Zero.
		public static void Inverse(ref Matrix4 m, out Matrix4 r)
		{
			float[,] a = new float[4, 8];
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
					a[i, j] = m.Get(i, j);
				a[i, 4 + i] = 1.0f;
			}
			for (int c = 0; c < 4; c++)
			{
				int p = c;
				for (int i = c + 1; i < 4; i++)
					if (Math.Abs(a[i, c]) > Math.Abs(a[p, c]))
						p = i;
				if (a[p, c] == 0.0f)
				{
					r = Zero;
					return;
				}
				if (p != c)
					for (int j = 0; j < 8; j++)
					{
						float t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t;
					}
				float d = 1.0f / a[c, c];
				for (int j = 0; j < 8; j++)
					a[c, j] *= d;
				for (int i = 0; i < 4; i++)
				{
					if (i == c || a[i, c] == 0.0f)
						continue;
					float f = a[i, c];
					for (int j = 0; j < 8; j++)
						a[i, j] -= f * a[c, j];
				}
			}
			r = new Matrix4();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					r.Set(i, j, a[i, 4 + j]);
		}

		static Matrix4 RotationX(float a)
		{
			float s = MathF.Sin(a), c = MathF.Cos(a);
			Matrix4 r = Identity;
			r.M22 = c; r.M23 = s;
			r.M32 = -s; r.M33 = c;
			return r;
		}

		public static void RotationY(float a, out Matrix4 r)
		{
			float s = MathF.Sin(a), c = MathF.Cos(a);
			r = Identity;
			r.M11 = c; r.M13 = -s;
			r.M31 = s; r.M33 = c;
		}

		public static Matrix4 RotationZ(float a)
		{
			float s = MathF.Sin(a), c = MathF.Cos(a);
			Matrix4 r = Identity;
			r.M11 = c; r.M12 = s;
			r.M21 = -s; r.M22 = c;
			return r;
		}

		// Rotation about X first, then Y, then Z: Rz * Ry * Rx.
		public static void RotationXyz(float x, float y, float z, out Matrix4 r)
		{
			Matrix4 ry;
			RotationY(y, out ry);
			r = RotationZ(z).Multiply(ry).Multiply(RotationX(x));
		}

		public static void RotationXyz(ref Vector3 v, out Matrix4 r)
		{
			RotationXyz(v.X, v.Y, v.Z, out r);
		}

		public static void Scale(float x, float y, float z, out Matrix4 r)
		{
			r = new Matrix4 { M11 = x, M22 = y, M33 = z, M44 = 1.0f };
		}

		public override string ToString()
		{
			return "[" + AxisX + " " + AxisY + " " + AxisZ + " " + ColumnW + "]";
		}
	}
}
