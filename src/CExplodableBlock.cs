/*
 * Block that shatters only when hit by a dynamite block or a thrown dynamite. Shattering plays a
 * break sound and the explode animation, adds an optional short particle burst and awards optional
 * points to the hitter's user. Half a second later Update removes it: while actions are being
 * recorded it is only disabled so it stays in the grid, and otherwise it is marked dead.
 * UndoLastAction puts it back to intact.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SExplodableBlockResourceData
	{
		public SSoundEffect		pBreakSFX;
		public SParticleEffect	pBreakPFX;
		public int				nPoints;
		public SExplodableBlockResourceData()
		{
		}
	}
	
	public class CExplodableBlock : CGridObject
	{
		public CExplodableBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :  
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			// pData must be an SExplodableBlockResourceData, or the cast throws.
			m_pResources = (SExplodableBlockResourceData)pInfo.pData;
			
			m_pShape.PlayAnimation(HASH_IDLE, 0, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
			m_bShattered = false;
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_EXPLODABLE_BLOCK;
		}
		
		public override void Update (float fTimeDelta)
		{
			base.Update(fTimeDelta);
			
			if (m_bShattered)
			{
				m_fShatterTimer += fTimeDelta;
				
				//Can't destroy it under replay - need to keep in the grid
				if (m_fShatterTimer > 0.5f)
				{
					// The check runs again on every frame past 0.5 s. While recording, Disable is
					// therefore called repeatedly and the block stays in the grid for undo.
					if (m_pWorld.RecordingActions())
						Disable();
					else
						m_bDead = true;
				}
			}
		}
		
		public override void Hit(CGridObject pHitBy, EGridDir eDir, uint nFlags)
		{
			//We can shatter dynamite blocks when they are hit by a thrown dynamite block or by a shooter thrown dynamite
			if (!m_bShattered && (pHitBy.GetType() == EGridObjectType.EGOT_DYNAMITE_BLOCK || pHitBy.GetType() == EGridObjectType.EGOT_THROWN_DYNAMITE))
			{
				m_eUser = (pHitBy != null) ? pHitBy.GetUser() : EGridObjectUser.EGOU_NONE;
				
				m_bShattered = true;
				m_fShatterTimer = 0.0f;
										
				Vector3 vPos = Vector3.Zero;
				PlaySoundEffect3D(m_pResources.pBreakSFX, false, ref vPos);
				
				m_pShape.PlayAnimation(HASH_EXPLODE, 0, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
				
				//Start shatter effects
				if (m_pResources.pBreakPFX != null)
				{
					SParticleEffectObject pParticleEffect = LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pBreakPFX);
					// The burst starts at the shape's current transform and is raised 0.5 units
					// through M42, the matrix's Y translation.
					pParticleEffect.mPos = 		m_pShape.GetShapeObject().mPosition;
					pParticleEffect.mPos.M42 += 0.5f;
					pParticleEffect.fEffectLifeTime = 0.2f;
				}
				
				// A resource nPoints of 0 skips scoring entirely.
				if (m_pResources.nPoints != 0)
				{
					Vector3 vWorldPos;
					GetWorldPosition(out vWorldPos);
					m_pWorld.GetHUD().ScorePoints(m_eUser, m_pResources.nPoints, ref vWorldPos, false);
				}
			}
		}
		
		/// <summary>
		/// After the base undo, this always resets the block to intact: it clears the shatter flag,
		/// re-enables all parts and the object, and restarts the idle animation. The shatter timer
		/// is left alone, since it is read only while shattered.
		/// </summary>
		public override void UndoLastAction()
		{
			base.UndoLastAction();
			
			m_bShattered = false;
			m_pShape.EnableAllParts(true);
			m_pShape.PlayAnimation(HASH_IDLE, 0, 1.0f, 1.0f, 0.0f, 0.0f, uint.MaxValue, uint.MaxValue);
			m_bDisabled = false;
		}
		
		// State machine
		protected bool	m_bShattered;
		protected float m_fShatterTimer;
		
		protected SExplodableBlockResourceData	m_pResources;
		/// <summary>
		/// Animation keys are the names' string hash codes cast to uint, so a negative hash wraps
		/// into the upper range.
		/// </summary>
		private uint HASH_IDLE	=	(uint)"IDLE".GetHashCode();
		private uint HASH_EXPLODE	=	(uint)"EXPLODE".GetHashCode();
	}
}
