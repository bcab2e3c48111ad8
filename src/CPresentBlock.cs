/*
 * A sliding block that reports itself as a present block and otherwise moves like its base, except
 * that a pickup object next to it in the direction of travel does not count as a collision.
 */
using Galbenor;

namespace TelviLin
{
	public class CPresentBlock : CSlidingBlock
	{
		public CPresentBlock (int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
			: base (nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		public override EGridObjectType	GetType ()
		{	
			return EGridObjectType.EGOT_PRESENT_BLOCK;
		}
		
		public override void Update (float fTimeDelta)
		{
			base.Update (fTimeDelta);
		}
		
		protected override bool CheckCollision (uint nDirFlags)
		{
			bool	bRes = base.CheckCollision (nDirFlags);
			
			// we can also bump a pickup object
			if (bRes == true)
			{
				CGridObject		pObject	= m_pWorld.GetObjectOnGrid (m_anGridPos[0], m_anGridPos[1], nDirFlags, 1);
			
				if (pObject != null)
				{
					if (pObject.GetType () == EGridObjectType.EGOT_PICKUP_OBJECT)
					{
						// A true base result is cleared only when the neighbour found is a pickup;
						// an empty cell or any other object keeps it.
						bRes = false;	
					}
				}
			}
			
			return bRes;
		}
	}
}
