// Stand-in for the console SDK: four-component vector.
namespace Sce.PlayStation.Core
{
	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
		public Vector4(Vector3 xyz, float w) { X = xyz.X; Y = xyz.Y; Z = xyz.Z; W = w; }

		public Vector3 Xyz
		{
			get { return new Vector3(X, Y, Z); }
			set { X = value.X; Y = value.Y; Z = value.Z; }
		}

		public override string ToString() { return "(" + X + "," + Y + "," + Z + "," + W + ")"; }
	}
}
