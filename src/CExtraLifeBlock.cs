/*
 * Block that breaks on its first push by a non-negative user. Breaking plays break and extra-life
 * sounds and the explode animation, and gives that player a life through both the HUD and the
 * player manager. Update marks the block dead once 0.3 seconds of shatter time have passed. Its
 * shape sits at the world position, turned half a turn about Y and moved onto the square's surface
 * object when there is one.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class SExtraLifeBlockResourceData
	{
		public SSoundEffect		pBreakSFX;
		public SParticleEffect	pBreakPFX;
		public SParticleEffect	pSparklePFX;
		public SSoundEffect		pExtraLifeSFX;
		
		public SExtraLifeBlockResourceData()
		{
		}
	}
	
	public class CExtraLifeBlock : CGridObject
	{
		public CExtraLifeBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :  
		base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_bShattered = false;
			
			m_pResources = (SExtraLifeBlockResourceData)pInfo.pData;
			
			UpdateShapePosition();
		}
		
		public override void Delete()
		{
			base.Delete();
		}
		
		~CExtraLifeBlock()
		{
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_EXTRALIFE_BLOCK;
		}
		
		public override void Update (float fTimeDelta)
		{
			base.Update(fTimeDelta);
			
			if (m_bShattered)
			{
				m_fShatterTimer += fTimeDelta;
				
				// Remove after a time - not really needed
				if (m_fShatterTimer > 0.3f)
				{
					m_bDead = true;
				}
			}
		}
		
		public override bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			// Negative user values are turned away here. This keeps the (uint)eUser casts below
			// from wrapping into huge player indices; for example, user 1 awards index 1.
			if (!m_bShattered && (int)eUser >= 0)
			{
				m_eUser = eUser;
				m_bShattered = true;
				m_fShatterTimer = 0.0f;
				
				PlaySoundEffect3D(m_pResources.pBreakSFX);
				
				m_pShape.PlayAnimation(HASH_BREAK_EXPLODE, 0, 1.0f, 1.0f, 0.0f,
						0.0f, uint.MaxValue, uint.MaxValue );
				
				Vector3 vWorldPos;
				GetWorldPosition(out vWorldPos);
	
				// Award this player an extra life
				m_pWorld.GetHUD().AwardPlayerLife((uint)eUser, ref vWorldPos);
				// Both receivers get the same player index, and the HUD also gets the block's
				// world position.
				m_pWorld.GetPlayerManager().GainLife((uint)eUser);
				
				// Played as a non-positional effect in the sound-effects volume group, unlike the
				// 3D break sound above.
				LlSound.PlayEffect(m_pResources.pExtraLifeSFX, 1.0f, 1.0f, false, ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0, false);
								
				return true;
			}
			
			return true;

		}
		
		public override void Render ()
		{
			Vector3 vRenderPos;
			GetRenderPosition(out vRenderPos);
			
			Vector3 vSurfaceNormal;
			GetGroundNormal(out vSurfaceNormal);
		}
		
		/// <summary>
		/// Starts from identity, sets the translation to the world position, then sets a rotation
		/// of PI radians about Y. If the grid square has a surface object, the matrix is then
		/// transformed onto that surface.
		/// </summary>
		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();
			
			Vector3 vWorldPos;
			GetWorldPosition(out vWorldPos);
			
			//We add a positional and rotational matrix together - since the physics we get from the world position is proper (set right on the map)
			Matrix4 mPosMtx;
			LlMath.Matrix4SetIdentity(out mPosMtx);
			LlMath.Matrix4SetTranslation(ref mPosMtx, ref vWorldPos);
			LlMath.Matrix4SetRotation(ref mPosMtx, 0.0f, LlMath.PI, 0.0f);
			
			CSurfaceObject pObj = m_pWorld.GetGridSurfaceObject(m_anGridPos[0], m_anGridPos[1]);
			if (pObj != null)
			{
				pObj.TransformPointOnSurface(out mPosMtx, ref mPosMtx);
			}
			
			m_pShape.SetPosition(ref mPosMtx);
			// The sparkle gets the surface-transformed matrix with its translation reset to the
			// raw world position. It therefore keeps the surface rotation but not the surface
			// offset.
			if (m_pSparkleEffect != null)
			{
				LlMath.Matrix4SetTranslation(ref mPosMtx, ref vWorldPos);
				m_pSparkleEffect.mPos = mPosMtx;
			}
		}
		
		// state machine
		protected bool	m_bShattered;
		protected float m_fShatterTimer;
		
		protected SParticleEffectObject m_pSparkleEffect;
		
		protected SExtraLifeBlockResourceData	m_pResources;
		
		/// <summary>
		/// Hash of the animation name, cast to uint.
		/// </summary>
		private uint HASH_BREAK_EXPLODE = (uint)"EXPLODE".GetHashCode();
	}
}
