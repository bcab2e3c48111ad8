/*
 * Snowman block that stays pushable, tall and a wall in the grid filter until it breaks. It breaks
 * once, on its first push or on any hit. Breaking records the user, plays the break sound, explode
 * animation and a 0.2 s particle burst, tells the level manager a snowman was destroyed and clears
 * all three filter flags. A sparkle effect created at construction is kept one unit above the
 * shape on every Update and destroyed in Delete.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CSnowmanBlock : CGridObject
	{
		public CSnowmanBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			// pData must be an SSnowmanBlockResourceData, or the cast throws.
			m_pResources = (SSnowmanBlockResourceData)pInfo.pData;
			
			m_pShape.PlayAnimation(HASH_SNO_IDLE, 0, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
			m_bShattered = false;
			
			m_pSparkleEffect = LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pSparklePFX);
			
			//Snowman block can't be killed by anything normally except (1) undoing (2) picking up with hands
			m_nFilter |= (uint)EGridObjectFilter.EGOF_PUSHABLE | (uint)EGridObjectFilter.EGOF_TALL | (uint)EGridObjectFilter.EGOF_WALL;
			UpdateShapePosition();
		}
		
		public override void Delete()
		{
			if (m_pSparkleEffect != null)
			{
				LlParticleSystem.DestroyEffect(m_pSparkleEffect);
				// Nulled so that a repeat Delete skips it and Update stops repositioning it.
				m_pSparkleEffect = null;
			}
		}
		
		~CSnowmanBlock()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_SNOWMAN_BLOCK;
		}
		
		public override void Update (float fTimeDelta)
		{
			base.Update (fTimeDelta);
			
			if (m_bShattered)
			{
				m_fShatterTimer += fTimeDelta;
			}
			
			if (m_pSparkleEffect != null)
			{
				// Taken from the shape's current transform and raised one unit through M42, so the
				// sparkle tracks the snowman wherever its shape is placed.
				Matrix4 mtxParticlePos = m_pShape.GetShapeObject().mPosition;
				mtxParticlePos.M42 += 1.0f;
				m_pSparkleEffect.mPos = mtxParticlePos;
			}
		}
		
		/// <summary>
		/// Only the first call breaks the snowman and returns true; later calls return false. The
		/// direction is not used.
		/// </summary>
		public override bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			if (!m_bShattered)
			{
				m_eUser = eUser;
				m_bShattered = true;
				m_fShatterTimer = 0.0f;
				
				PlaySoundEffect3D(m_pResources.pBreakSFX);
				
				m_pShape.PlayAnimation(HASH_SNO_EXPLODE, 0, 1.0f, 1.0f, 0.0f,
						0.0f, uint.MaxValue, uint.MaxValue );
				
				//Start shatter effects
				SParticleEffectObject pParticleEffect = LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pBreakPFX);
				pParticleEffect.mPos = 		m_pShape.GetShapeObject().mPosition;
				pParticleEffect.fEffectLifeTime = 0.2f;									
				
				// Reached at most once per snowman, because m_bShattered guards this branch and
				// nothing in this class clears it.
				m_pWorld.GetLevelManager().SnowmanDestroyed();
				
				//We can shatter only once, so remove the filter flags
				m_nFilter &= ~((uint)EGridObjectFilter.EGOF_PUSHABLE | (uint)EGridObjectFilter.EGOF_TALL | (uint)EGridObjectFilter.EGOF_WALL);
								
				return true;
			}
			
			return false;
		}
		
		public override void Hit(CGridObject pHitBy, EGridDir eDir, uint nFlags)
		{
			// Every hit, whatever its flags, counts as a push by the hitter's user. pHitBy must be
			// non-null.
			Push (eDir, pHitBy.GetUser());
		}
		
		public override void Render ()
		{
		}
		
		/// <summary>
		/// Stays true after breaking; repeats are refused by Push itself.
		/// </summary>
		public override bool IsPushable()
		{
			return true;
		}
		
		// State machine
		protected bool	m_bShattered;
		protected float m_fShatterTimer;
		
		protected SParticleEffectObject m_pSparkleEffect;
		
		protected SSnowmanBlockResourceData	m_pResources;
		/// <summary>
		/// Animation names hashed and cast to uint.
		/// </summary>
		private uint HASH_SNO_IDLE		= (uint)"IDLE".GetHashCode();
		private uint HASH_SNO_EXPLODE	= (uint)"EXPLODE".GetHashCode();
	}
}
