using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CFrozenCharacterBlock : CIceBlock
	{
		public CFrozenCharacterBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			// Default animation to idle to create more convincing pose until the contained character
			// stomps a working animation in.
			m_pShape.PlayAnimation(HASH_IDLE, 0, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_FROZEN_CHARACTER_BLOCK;
		}
		
		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);
			
			// Clears a stale reference rather than moving an object the world no longer holds.
			if (m_pContentsObject != null)
			{
				if (m_pWorld.CheckValidGridObject(m_pContentsObject))
				{
					// Keep pOnObject synched with the block containing it (can move about)
					m_pContentsObject.Move(m_anGridPos[0], m_anGridPos[1], m_afLocalOffset[0], m_afLocalOffset[1]);
				}
				else
				{
					// Character on top, so it must have died...
					m_pContentsObject = null;
				}
			}
		}
		
		public void SetContents(CGridObject pObject)
		{
			m_pContentsObject = pObject;
		}
		
		/// <summary>
		/// Spawn points survive the shattering of this block.
		/// </summary>
		protected override bool CanDestroySpawnPoints()
		{
			return false;
		}
		
		protected override bool Shatter(uint nFlags)
		{
			// If contents are killed by ice block shatter, write into object state
			bool bShattered = (m_nState == (uint)EIceBlockState.EIBS_SHATTERING);
			
			base.Shatter(nFlags);
			
			// Only the call that moves the block into the shattering state hits the contents, so
			// it is hit once and a repeat shatter returns false.
			if (!bShattered && m_nState == (uint)EIceBlockState.EIBS_SHATTERING)
			{
				if (m_pContentsObject != null)
				{
					if (m_pWorld.CheckValidGridObject(m_pContentsObject))
					{
						// EGD_NONE with no flags gives the hit no direction.
						m_pContentsObject.Hit(this, EGridDir.EGD_NONE,  0);
					}
					else
					{
						m_pContentsObject = null;
					}
				}
				return true;
			}
			return false;
		}
		
		// State machine
		protected CGridObject				m_pContentsObject;
	  
		/// <summary>
		/// Animation keys are string hash codes and must match what the shape data was built with.
		/// </summary>
		private uint HASH_IDLE = (uint)"IDLE".GetHashCode();
	}
}
