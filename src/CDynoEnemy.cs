/*
 * Extends the basic enemy resource data with a cigar particle effect. It also declares an enemy
 * that reports EGOT_DYNO_ENEMY, adds two state values, 11 and 12, and holds a target square, typed
 * resource data and a cigar effect object.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SDynoEnemyResourceData : SBasicEnemyResourceData
	{
		public SParticleEffect			pCigarEffect;
		
		public SDynoEnemyResourceData() : base()
		{
		}
	}
	
	public class CDynoEnemy : CBasicEnemy
	{
		protected enum EDynoEnemyState
		{
			EDES_ABOUT_TO_THROW	=	11,
			EDES_THROWING		=	12
		}
		
		public CDynoEnemy(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		~CDynoEnemy()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_DYNO_ENEMY;
		}
		
		public override void Update (float fTimeDelta)
		{
		}
		
		protected override uint ChooseNewState()
		{
			return 0;
		}
		
		protected override void ChangeState(uint nNewState)
		{
		}
		
		protected override void UpdateAnimation()
		{
		}
		
		protected void ThrowDynamite()
		{
		}
		
		protected bool CheckPlayerInRange()
		{
			return false;
		}
		
		protected void FaceTarget()
		{
		}
		
		/// <summary>
		/// Target square in grid coordinates, on the same X and Z axes as the constructor's
		/// nGridPosX and nGridPosZ.
		/// </summary>
		protected int							m_nTargetX;
		protected int							m_nTargetZ;
		
		/// <summary>
		/// Typed as the dyno-specific data so that pCigarEffect can be reached.
		/// </summary>
		protected SDynoEnemyResourceData		m_pDynoResourceData;
		protected SParticleEffectObject  		m_pCigarEffect;
		
	}
}
