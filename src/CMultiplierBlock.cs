/*
 * Extends the ice block resource data with a block shape and an integer multiplier. It also
 * declares an ice block that reports EGOT_MULTIPLIER_BLOCK and answers GetSquashMultiplier from
 * that typed resource reference.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SMultiplierBlockResourceData : SIceBlockResourceData
	{
		public Galbenor.SShape			pBlockShape;
		/// <summary>
		/// Returned unchanged by GetSquashMultiplier.
		/// </summary>
		public int					nMultiplier;
		
		public SMultiplierBlockResourceData() : base()
		{
		}
	}
	
	public class CMultiplierBlock : CIceBlock
	{
		public CMultiplierBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		~CMultiplierBlock()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_MULTIPLIER_BLOCK;
		}
		
		public override int GetSquashMultiplier()
		{
			return m_pMultiplierBlockResources.nMultiplier;
		}
		
		protected override void UpdateShapePosition()
		{
		}
		
		/// <summary>
		/// Typed as the multiplier data so that nMultiplier can be reached.
		/// </summary>
		protected SMultiplierBlockResourceData				m_pMultiplierBlockResources;
		protected Galbenor.CShapeObject							m_pPickupShape;
		protected Galbenor.SRenderSceneNode						m_pPickupShapeSceneNode;
	}
}
