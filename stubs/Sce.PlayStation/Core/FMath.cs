// Stand-in for the console SDK: single-precision maths helpers.
using System;

namespace Sce.PlayStation.Core
{
	/// <summary>
	/// Holds only some of the SDK's FMath functions, each forwarding to .NET maths.
	/// </summary>
	public static class FMath
	{
		public const float PI = 3.1415927f;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Asin(float f) { return MathF.Asin(f); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Sqrt(float f) { return MathF.Sqrt(f); }
		public static float Tan(float f) { return MathF.Tan(f); }
	}
}
