/*
 * Floating hint pickup tied to a tutorial index. Each Update advances a timer and asks the
 * tutorial manager whether that index has been reached. Once it has, the block spawns an optional
 * pickup burst, hands its optional pickup sound to the tutorial manager and marks itself dead. It
 * neither collides nor obstructs; its placement bobs and spins with the timer, and its drop shadow
 * pulses in step.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SHintBlockResourceData
	{
		public SParticleEffect	pSparklePFX;
		public SParticleEffect	pPickupPFX;
		public SSoundEffect		pPickupSFX;
		
		public SHintBlockResourceData()
		{
		}
	}
	
	public class CHintBlock : CGridObject
	{
		public CHintBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :  
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pResources = (SHintBlockResourceData)pInfo.pData;
			
			m_fTimer = 0.0f;
			// The block checks index 0 until SetTutorialIndex is called.
			m_nTutorialIndex = 0;
			
			m_pSparkleEffect = null;
			if (m_pResources.pSparklePFX != null)
			{
				m_pSparkleEffect = LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pSparklePFX);
			}
			
			UpdateShapePosition();
		}
		
		public override void Delete()
		{
			// Destroyed before base.Delete and then nulled, so a second Delete skips it and
			// UpdateShapePosition stops moving it.
			if (m_pSparkleEffect != null)
			{
				LlParticleSystem.DestroyEffect(m_pSparkleEffect);
				m_pSparkleEffect = null;
			}
			
			base.Delete();
		}
		
		~CHintBlock()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_HINT_BLOCK;
		}
		
		public override void Update (float fTimeDelta)
		{
			base.Update(fTimeDelta);
			
			m_fTimer += fTimeDelta;
			
			// Once the tutorial reaches this hint, pick up the block
			if (CTutorialManager.g_TutorialManager.CheckTutorialIndex(m_nTutorialIndex))
			{
				if (m_pResources.pPickupPFX != null)
				{
					SParticleEffectObject pParticleEffect = LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pPickupPFX);
					pParticleEffect.mPos = 		m_pShape.GetShapeObject().mPosition;
					pParticleEffect.fEffectLifeTime = 0.5f;
				}
		
				if (m_pResources.pPickupSFX != null)
				{
					// The sound is handed over rather than played here; the block itself is marked
					// dead on this same frame.
					CTutorialManager.g_TutorialManager.SetPickupSFX(m_pResources.pPickupSFX);
				}
		
				m_bDead = true;
			}
		}
		
		public override bool IsCollidable()
		{
			return false;
		}
		
		public override bool IsObstruction()
		{
			return false;
		}
		
		public void SetTutorialIndex(uint nIndex)
		{
			m_nTutorialIndex = nIndex;
		}
		
		public override void Render ()
		{
			Vector3 vRenderPos;
			GetRenderPosition(out vRenderPos);
			
			Vector3 vGroundNormal;
			GetGroundNormal(out vGroundNormal);
			
			// Size swings between 0.09 and 0.11 every 2 s of timer. At a timer of 0.5, sin gives 1
			// and the size is 0.09, while the bob height below peaks at 1.25, so the shadow is
			// smallest when the block is highest.
			float fShadowSize = 0.1f - 0.01f * LlMath.Sin(m_fTimer * LlMath.PI);
			
			CDecalRenderer.g_DecalRenderer.RenderDecal(vRenderPos, vRenderPos, fShadowSize, EDecalTypes.EDECAL_DROP_SHADOW, new Colour(128,255,255,255), vGroundNormal);
		}
		
		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();
			
			Vector3 vWorldPos;
			GetWorldPosition(out vWorldPos);
			// The height above the world position is 1 + 0.25·sin(timer·PI), which ranges from
			// 0.75 to 1.25.
			vWorldPos.Y += 1.0f + (0.25f * LlMath.Sin(m_fTimer * LlMath.PI));
			
			Matrix4 mPosMtx;
			LlMath.Matrix4SetIdentity(out mPosMtx);
			// A yaw of -timer·2PI radians is one full turn per second of timer.
			LlMath.Matrix4SetRotation(ref mPosMtx, 0.0f, -m_fTimer * LlMath.PI * 2.0f, 0.0f);
			LlMath.Matrix4SetTranslation(ref mPosMtx, ref vWorldPos);
			
			CSurfaceObject pObj = m_pWorld.GetGridSurfaceObject(m_anGridPos[0], m_anGridPos[1]);
			if (pObj != null)
			{
				pObj.TransformPointOnSurface(out mPosMtx, ref mPosMtx);
			}
			
			m_pShape.SetPosition(ref mPosMtx);
			
			if (m_pSparkleEffect != null)
			{
				// The sparkle takes the final matrix, including the spin and any surface
				// transform.
				m_pSparkleEffect.mPos = mPosMtx;
			}
		}
		
		// State machine
		protected SParticleEffectObject		m_pSparkleEffect;
		protected float						m_fTimer;
		/// <summary>
		/// Compared against the tutorial manager's progress on every Update.
		/// </summary>
		protected uint						m_nTutorialIndex;
		protected SHintBlockResourceData	m_pResources;
	}
}
