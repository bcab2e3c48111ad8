/*
 * Defines a basic grid enemy and the resource record that carries its per-type speeds, chase
 * distances, think times, points, effects and sounds. The enemy is a squashable grid object whose
 * behaviour is tracked by a single state value drawn from EBasicEnemyState. It reports itself as
 * EGOT_BASIC_ENEMY. It never counts as an obstruction or as occupying a primary square, and it
 * stops being collidable while frozen. GetBasicEnemy returns the object itself, so code holding a
 * general grid object can reach the enemy-specific members.
 */
#region Using Statements
using Sce.PlayStation.Core;
using Galbenor;
#endregion

namespace TelviLin
{
	//-------------------------------------------------------------------------------

	public class SBasicEnemyResourceData
	{
		public SSoundEffect pDieSFX;
		public float[] fSpeed;
		public float[] fChaseSpeed;
		public float[] fThinkTime;
		public int nPoints;
		public SParticleEffect pDiePFX;
		public int[] nChaseDistance;
		public SParticleEffect pWalkPFX;

		public uint nVictoryDanceAnimCount;
		/// <summary>
		/// Always allocated with three slots, whatever nVictoryDanceAnimCount holds.
		/// </summary>
		public uint[] anVictoryDanceAnims = new uint[ 3 ];

		public SSoundEffect pMeleeSFX;
		public SSoundEffect pCelebrateSFX;

		public SSoundEffect pAlertSFX;
		public SSoundEffect pFrazzledSFX;
		public SSoundEffect pFrozenSFX;
		public SSoundEffect pSquashedSFX;
	}

	public class CBasicEnemy : CSquashableGridObject
	{
		protected enum EBasicEnemyState
		{
			EBES_ABOUT_TO_GENERATE,
			EBES_GENERATING,
			EBES_WANDERING,
			EBES_THINKING,
			EBES_ALERTED,
			EBES_CHASING,
			EBES_SQUASHED,
			EBES_FROZEN,
			EBES_ATTACKING,
			EBES_VICTORY_DANCE,
			EBES_BLOCK_SMASH,

			/// <summary>
			/// End marker rather than a state; its value equals the number of states above it, 11.
			/// </summary>
			EBASIC_ENEMY_STATE_END
		};

			
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_BASIC_ENEMY;
		}


		public CBasicEnemy( int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash )
		: base( nGridPosX, nGridPosZ, pInfo, pWorld, nHash )
		{
		}


		public override void Update( float fTimeDelta )
		{
		}
		
		public override void Render()
		{
		}

		public override bool IsCollidable()
		{
			// A frozen enemy drops out of collision checks even when the base class would still
			// count it as collidable.
			return ( base.IsCollidable() && ( m_nState != ( uint )EBasicEnemyState.EBES_FROZEN ) );
		}

		public override bool IsPrimaryOccupiedSquare( int nPosX, int nPosZ, uint nDirFlags = 0, int nDist = 1 )
		{
			return false;
		}

		public override void Hit( CGridObject pHitBy, EGridDir eDir, uint nFlags )
		{
		}

		public override void Freeze( float fFrozenTime )
		{
		}

		public override bool IsObstruction()
		{
			return false;
		}

		public override CBasicEnemy GetBasicEnemy()
		{
			return this;
		}


		public void HitPlayer( CGridObject pPlayer, EGridDir eDir )
		{
		}

		public void SetAboutToSpawn( EGridDir eDir )
		{
		}

		public void EnableCelebrateSFX()
		{
			m_bEnableCelebrateSFX = true;
		}


		protected override bool CheckCollision( uint nDirFlags )
		{
			return false;
		}

		protected virtual uint ChooseNewState()
		{
			// The base version always answers with the spawn preamble state; the method is
			// virtual, so a derived enemy can pick differently.
			return ( uint )EBasicEnemyState.EBES_ABOUT_TO_GENERATE;
		}

		protected virtual void ChangeState( uint nNewState )
		{
		}

		/// <summary>
		/// Answers with a direction rather than a bool, with EGD_NONE standing for no sighting.
		/// </summary>
		protected EGridDir CheckLineOfSightToPlayer( uint nFilter, uint nSkip = 0, int nMaxRange = 99 )
		{
			return EGridDir.EGD_NONE;
		}

		protected bool CheckLineOfSightToPlayerInDirection( EGridDir eDir, uint nFilter, uint nSkip = 0, int nMaxRange = 99 )
		{
			return false;
		}

		protected CGridObject FindFirstObjectInDirection( EGridDir eDir )
		{
			return null;
		}

		protected override void Die()
		{
		}

		protected override void OnSquashed()
		{
		}

		protected override void OnUnsquashed()
		{
		}

		
		protected void PlayAnim( uint nHash, bool bLooped )
		{
		}

		protected virtual void UpdateAnimation()
		{
		}

		protected void PauseAnim( bool bPause )
		{
		}

		protected void UpdateStats( EGridObjectType eType )
		{
		}



		protected float m_fStateTimer;
		
		protected EGridDir m_eFacingDir;
		protected float m_fRotationY;

		protected uint m_nCurrentAnimChannel;
		protected uint m_nCurrentAnim;
		
		/// <summary>
		/// Holds an EBasicEnemyState value cast to uint; IsCollidable compares against it and
		/// ChooseNewState returns values in the same form.
		/// </summary>
		protected uint m_nState;

		protected int m_nPlayerLineOfSightDistance;
		protected EGridObjectUser m_eTargetUser;

		protected SParticleEffectObject m_pWalkEffect;

		protected CFrozenCharacterBlock m_pFrozenBlock;
		protected float m_fFreezeTime;

		protected uint m_nIdleAnim;
		protected EGridDir m_ePrevMoveDir;

		protected float m_fShadowAmount;

		protected uint m_nVictoryAnim;

		protected SBasicEnemyResourceData m_pResources;

		protected bool m_bEnableCelebrateSFX;
	};

	//-------------------------------------------------------------------------------
}
