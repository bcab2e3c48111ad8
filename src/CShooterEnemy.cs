/*
 * Declares an enemy that reports EGOT_SHOOTER_ENEMY. It adds two state values, 11 and 12, plus a
 * stored shooting direction and a flag for ignoring blocks, to CBasicEnemy.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CShooterEnemy : CBasicEnemy
	{
		protected enum EShooterEnemyState
		{
			ESES_ABOUT_TO_SHOOT	=	11,
			ESES_SHOOTING		=	12
		}
		
		public CShooterEnemy(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_SHOOTER_ENEMY;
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
		
		protected void FireDart()
		{
		}
		
		/// <summary>
		/// Stored as a grid direction rather than a vector.
		/// </summary>
		protected EGridDir m_eShootDirection;
		protected bool m_bIgnoreBlocks;
	}
}
