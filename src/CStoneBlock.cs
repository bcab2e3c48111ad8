/*
 * A fixed solid block that adds the wall bit to its grid filter and reports itself as a solid
 * block. It draws only a shadow decal of size 0.55 at its ground position, oriented along the
 * ground normal.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CStoneBlock : CGridObject
	{
		public CStoneBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, UInt32 nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			// The OR keeps whatever filter bits the base constructor already set.
			m_nFilter |= (uint)EGridObjectFilter.EGOF_WALL;
		}

		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_SOLID_BLOCK;
		}

		public override void Render()
		{
			Vector3 vPos;
			GetRenderPosition(out vPos);
			
			Vector3 vNormal;
			GetGroundNormal(out vNormal);
			CDecalRenderer.g_DecalRenderer.RenderDecal(vPos, vPos, 0.55f, EDecalTypes.EDECAL_BLOCK_SHADOW, new Colour((byte)128, (byte)255, (byte)255, (byte)255), vNormal);
		}
	}
}
