/*
 * Data types for decals: a 32-slot texture table, a per-decal record, and the vertex layout used
 * to draw them.
 */
using Sce.PlayStation.Core;
using System.Runtime.InteropServices;

namespace TelviLin
{
	#region Class: SDecalRendererResources
	//-----------------------
	//-----------------------
	public class SDecalRendererResources
	{
		//-----------------------
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=32)]
		public STexture[] apTextures;
		//-----------------------
	}
	#endregion
}

namespace TelviLin
{
	#region Class: SStaticDecal
	//-----------------------
	//-----------------------
	public class SStaticDecal
	{
		public Vector3		vPosition;
		public Vector3		vNormal;
		public EDecalTypes	eType;
		public Galbenor.Colour	nColour;
		
		public float		fRadius;
		public float		fAlpha;
		public float		fZFudge;			//Used to raise the decal slightly off the ground to avoid z fighting
		public float		fLifeTime;
		public float		fTime;

	};
	#endregion

	#region Structs
	//-----------------------
	//-----------------------
	public struct DecalVertex
	{
		public Vector4			Position;
		public Vector3			Normal;
		public Vector4			Color;
		public Vector2			TexCoord;

		/// <summary>
		/// Expands the position to a homogeneous point with w set to 1 and leaves the normal at
		/// zero.
		/// </summary>
		public DecalVertex(Vector3 pos, Vector4 col, Vector2 tex)
		{
			Position = pos.Xyz1;
			Color = col;
			TexCoord = tex;
			Normal = Vector3.Zero;
		}
	};
	#endregion
}
