/*
 * Makes the sliding block into an ice block. It can shatter, melt, re-form, glow while on a foot
 * switch, and sink to become a floating or fixed bridge when it slides onto a water bridge tile.
 * Update steps the ice-only states and then calls the base update, which runs the shared sliding
 * logic and advances the state timer. A hit with the flame flag melts the block, and any other hit
 * shatters it. While actions are being recorded, a finished block is disabled instead of killed,
 * and UndoLastAction restores it and removes any bridge it made.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CIceBlock : CSlidingBlock
	{
		private uint	HASH_EXPLODE =	(uint)"EXPLODE".GetHashCode();
		private uint	HASH_IDLE =		(uint)"IDLE".GetHashCode();

		/// <summary>
		/// Numbering continues after the base states, so both sets share m_nState.
		/// </summary>
		protected enum EIceBlockState
		{
			EIBS_BECOMING_BRIDGE = (int)ESlidingBlockState.ESLIDING_BLOCK_STATE_END,
			EIBS_BRIDGE,
			EIBS_SHATTERING,
			EIBS_MELTING,
			EIBS_FORMING,
			EICE_BLOCK_STATE_END
		};

		protected SIceBlockResourceData	m_pIceBlockResources;
		/// <summary>
		/// Uniform scale used in UpdateShapePosition. It shrinks while melting and grows while
		/// forming.
		/// </summary>
		protected float					m_fScale;
		/// <summary>
		/// Seconds into melting or forming before the scale starts to change.
		/// </summary>
		protected float					m_fMeltDelay;

		protected Galbenor.SParticleEffectObject	m_pSparkleEffect;
		/// <summary>
		/// Glow strength that Render draws once it passes 0.1.
		/// </summary>
		protected float							m_fLightAmount;
		/// <summary>
		/// Switch set by SetOnSwitch. It is cleared once it is no longer a valid object or the
		/// block leaves its square.
		/// </summary>
		protected CFootSwitch					m_pOnSwitch;

		/// <summary>
		/// Surface object this block turned into. Undo destroys it.
		/// </summary>
		protected CSurfaceObject				m_pCreatedBridge;


		public CIceBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_fMoveSpeed = 10.0f;

			m_pIceBlockResources = (SIceBlockResourceData)pInfo.pData;

			m_fScale = 1.0f;
			m_fMeltDelay = 0.0f;

			m_pSparkleEffect = null;

			m_pOnSwitch = null;
			m_fLightAmount = 0.0f;

			if(m_pIceBlockResources.pSparklePFX != null)
			{
				m_pSparkleEffect = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceBlockResources.pSparklePFX);
				// Advances the first sparkle emitter's time by a random amount scaled by 10.
				m_pSparkleEffect.asParticleEmitter[0].fTime += Galbenor.LlMath.RandomUnitFloat() * 10.0f;
			}

			m_pCreatedBridge = null;

			UpdateShapePosition();

			m_pShape.PlayAnimation(HASH_IDLE);
		}

		public override void Delete()
		{
			if(m_pSparkleEffect != null)
			{
				Galbenor.LlParticleSystem.DestroyEffect(m_pSparkleEffect);
				m_pSparkleEffect = null;
			}

			base.Delete();
		}

		~CIceBlock()
		{
		}

		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_ICE_BLOCK;
		}

		public override void Update(float fTimeDelta)
		{
			// Ice-only states are handled here. The base switch then matches none of them, but the
			// base update still adds the delta to m_fStateTimer.
			switch(m_nState)
			{
				case((uint)ESlidingBlockState.ESBS_NORMAL):
				{
					// A normal block already standing on a water bridge tile becomes a bridge at
					// once, with no sound.
					if(m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], 0, 1) == ETileType.ETT_WATER_BRIDGE)
						TurnIntoBridge(false);
					else
					{
						float	fTargetAlpha = 0.0f;

						if(m_pOnSwitch != null)
						{
							if(m_pWorld.CheckValidGridObject(m_pOnSwitch) && m_pOnSwitch.GetGridPosX() == m_anGridPos[0] && m_pOnSwitch.GetGridPosZ() == m_anGridPos[1])
								fTargetAlpha = 1.0f;
							else
								m_pOnSwitch = null;
						}

						m_fLightAmount = LlMath.LERPFloat(fTargetAlpha, m_fLightAmount, 0.8f);
					}
				}break;

				case((uint)EIceBlockState.EIBS_SHATTERING):
				{
					// The break animation gets 0.3 seconds before OnShattered runs.
					if(m_fStateTimer > 0.3f)
						OnShattered();
				}break;

				case((uint)EIceBlockState.EIBS_MELTING):
				{
					// After 1 second the block is dead. Before that, scale falls linearly from 1
					// at the delay to 0 at 1 second. For example, delay 0.5 and timer 0.75 give
					// (1-0.75)/(1-0.5) = 0.5.
					if(m_fStateTimer > 1.0f)
						m_bDead = true;
					else
					{
						if(m_fStateTimer > m_fMeltDelay)
							m_fScale = (1.0f - m_fStateTimer) / (1.0f - m_fMeltDelay);
						else
							m_fScale = 1.0f;
					}
				}break;

				case((uint)EIceBlockState.EIBS_FORMING):
				{
					// Mirrors melting. Scale stays at 0.01 until the delay, then grows to 1 at 1
					// second, when the block returns to normal. For example, delay 0.2 and timer
					// 0.6 give 0.4/0.8 = 0.5.
					if(m_fStateTimer > 1.0f)
						m_nState = (uint)ESlidingBlockState.ESBS_NORMAL;
					else
					{
						if(m_fStateTimer > m_fMeltDelay)
							m_fScale = (m_fStateTimer - m_fMeltDelay) / (1.0f - m_fMeltDelay);
						else
							m_fScale = 0.01f;
					}
				}break;

				case((uint)EIceBlockState.EIBS_BECOMING_BRIDGE):
				{
					// Sinks only after the current move has finished, using the base fall's 0.05
					// per update, and becomes a bridge at height -1.
					if(m_eMoveDir == EGridDir.EGD_NONE)
					{
						m_fVelY -= 0.05f;
						m_fPosY += m_fVelY;

						if(m_fPosY <= -1.0f)
							TurnIntoBridge(true);
					}
				}break;
			}

			base.Update(fTimeDelta);
		}

		public override void Render()
		{
			// Draws a glow decal one ground normal above the render position. Alpha is the light
			// amount times 100, so full glow gives 100.
			if(m_fLightAmount > 0.1f)
			{
				Vector3	vPos;
				GetRenderPosition(out vPos);

				Vector3	vNorm;
				GetGroundNormal(out vNorm);
				LlMath.Vector3Add(out vPos, ref vPos, ref vNorm);

				int		nAlpha = (int)(m_fLightAmount * 100.0f);

				CDecalRenderer.g_DecalRenderer.RenderDecal(vPos, vPos, 0.25f, EDecalTypes.EDECAL_ICE_BLOCK_GLOW, new Colour((byte)nAlpha, 80, 255, 0), vNorm);
			}
		}

		public override bool IsBreakable()
		{
			return true;
		}

		public override bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			// Only a block in the normal state can be pushed. All ice states refuse.
			if(m_nState == (uint)ESlidingBlockState.ESBS_NORMAL)
			{
				return base.Push(eDir, eUser);
			}

			return false;
		}

		public override void Hit(CGridObject pHitBy, EGridDir eDir, uint nFlags)
		{
			// Records who hit the block so that Shatter credits points to that user.
			if(pHitBy != null)
				m_eUser = pHitBy.GetUser();
			else
				m_eUser = EGridObjectUser.EGOU_NONE;

			if((nFlags & (uint)EGridObjectHitFlags.EGOHF_FLAME) != 0)
				Melt();
			else
				Shatter(nFlags);
		}

		/// <summary>
		/// Only a normal-state block melts. Update then shrinks it after fDelay and kills it at 1
		/// second.
		/// </summary>
		public void Melt(float fDelay = 0.0f)
		{
			if(m_nState == (uint)ESlidingBlockState.ESBS_NORMAL)
			{
				m_nState = (uint)EIceBlockState.EIBS_MELTING;
				m_fStateTimer = 0.0f;
				m_fMeltDelay = fDelay;

				PlaySoundEffect3D(m_pIceBlockResources.pMeltSFX);

				if(m_pIceBlockResources.pMeltPFX != null)
				{
					Galbenor.SParticleEffectObject	pParticle = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceBlockResources.pMeltPFX);
					pParticle.mPos = m_pShape.GetShapeObject().mPosition;
					pParticle.fEffectLifeTime = 0.5f;
				}
			}
		}

		public void Form(float fDelay = 0.0f)
		{
			// Restarts forming from any state except forming itself, beginning at scale 0.
			if(m_nState != (uint)EIceBlockState.EIBS_FORMING)
			{
				m_nState = (uint)EIceBlockState.EIBS_FORMING;
				m_fStateTimer = 0.0f;
				m_fMeltDelay = fDelay;
				m_fScale = 0;

				PlaySoundEffect3D(m_pIceBlockResources.pMeltSFX);

				if(m_pIceBlockResources.pMeltPFX != null)
				{
					Galbenor.SParticleEffectObject	pParticle = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceBlockResources.pMeltPFX);
					pParticle.mPos = m_pShape.GetShapeObject().mPosition;
					pParticle.fEffectLifeTime = 0.5f;
				}

				UpdateShapePosition();
			}
		}

		public void SetOnSwitch(CFootSwitch pSwitch)
		{
			m_pOnSwitch = pSwitch;
		}

		public override void UndoLastAction()
		{
			// The bridge tile must be restored while the state is still EIBS_BRIDGE, because the
			// base undo resets the state to normal.
			if(m_nState == (uint)EIceBlockState.EIBS_BRIDGE && m_pCreatedBridge != null)
				m_pWorld.SetGridTileType(ETileType.ETT_WATER_BRIDGE, m_pCreatedBridge.GetPosX(), m_pCreatedBridge.GetPosZ());

			base.UndoLastAction();

			Galbenor.LlParticleSystem.EnableEffect(m_pSparkleEffect, true);

			m_fScale = 1.0f;
			m_fMeltDelay = 0.0f;
			// Brings back a block that OnShattered or TurnIntoBridge disabled during recording.
			m_bDisabled = false;

			m_pShape.EnableAllParts(true);
			m_pShape.PlayAnimation(HASH_IDLE);

			if(m_pCreatedBridge != null)
			{
				m_pWorld.DestroySurfaceObject(m_pCreatedBridge);
				m_pCreatedBridge = null;
			}

			UpdateShapePosition();
		}

		/// <summary>
		/// A water bridge tile starts the sink into a bridge instead of the base fall. All other
		/// tiles go to the base handling.
		/// </summary>
		protected override bool HandleSurfaceTileType(ETileType eType)
		{
			bool	bUsedUp = false;

			switch(eType)
			{
				case(ETileType.ETT_WATER_BRIDGE):
				{
					m_ePushDir = EGridDir.EGD_NONE;
					m_eNextMoveDir = EGridDir.EGD_NONE;
					m_nState = (uint)EIceBlockState.EIBS_BECOMING_BRIDGE;
					m_fVelY = 0.0f;
					m_fStateTimer = 0.0f;
					bUsedUp = true;
				}break;

				default:
				{
					bUsedUp = base.HandleSurfaceTileType(eType);
				}break;
			}

			return bUsedUp;
		}

		protected override bool HandlePushedAgainstObject()
		{
			// A push against a blocking object shatters the block. The push counts as done if the
			// shatter started.
			return Shatter(0);
		}

		/// <summary>
		/// Builds the shape matrix from world position and scale, 10% larger when touched, and
		/// bends it onto any surface object on this square. The sparkle keeps that matrix but moves
		/// its translation to one unit above the block.
		/// </summary>
		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();

			Vector3	vPosition;
			GetWorldPosition(out vPosition);

			float	fScale = m_fScale;

			if(m_bTouched == true)
				fScale *= 1.1f;

			Matrix4	vMatrix;
			LlMath.Matrix4SetIdentity(out vMatrix);
			LlMath.Matrix4SetScale(out vMatrix, fScale, fScale, fScale);
			LlMath.Matrix4SetTranslation(ref vMatrix, ref vPosition);
	
			CSurfaceObject	pSurface = m_pWorld.GetGridSurfaceObject(m_anGridPos[0], m_anGridPos[1]);

			if(pSurface != null)
			{
				pSurface.TransformPointOnSurface(out vMatrix, ref vMatrix);
			}

			m_pShape.SetPosition(ref vMatrix);
			// Draw priority is taken from the grid row.
			m_pShape.GetShapeObject().nPriorityBase = CRenderPriorities.IceBlockLayerPriority((uint)m_anGridPos[1]);

			if(m_pSparkleEffect != null)
			{
				vPosition.Y += 1.0f;
				LlMath.Matrix4SetTranslation(ref vMatrix, ref vPosition);
				m_pSparkleEffect.mPos = vMatrix;
			}
		}

		/// <summary>
		/// Shatters only from the normal or sky-fall state, and returns whether it did. Points go
		/// to m_eUser unless the NO_POINTS flag is set or nPoints is zero.
		/// </summary>
		protected virtual bool Shatter(uint nFlags)
		{
			if(m_nState == (uint)ESlidingBlockState.ESBS_NORMAL || m_nState == (uint)ESlidingBlockState.ESBS_FALLING_FROM_SKY)
			{
				Galbenor.LlParticleSystem.EnableEffect(m_pSparkleEffect, false);

				m_nState = (uint)EIceBlockState.EIBS_SHATTERING;
				m_fStateTimer = 0.0f;

				PlaySoundEffect3D(m_pIceBlockResources.pBreakSFX);

				m_pShape.PlayAnimation(HASH_EXPLODE);

				if(m_pIceBlockResources.pBreakPFX != null)
				{
					Galbenor.SParticleEffectObject	pParticle = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceBlockResources.pBreakPFX);
					pParticle.mPos = m_pShape.GetShapeObject().mPosition;

					pParticle.fEffectLifeTime = 0.2f;
				}

				if((nFlags & (uint)EGridObjectHitFlags.EGOHF_NO_POINTS) == 0 && m_pIceBlockResources.nPoints != 0)
				{
					Vector3	vPos;
					GetWorldPosition(out vPos);

					m_pWorld.GetHUD().ScorePoints(m_eUser, m_pIceBlockResources.nPoints, ref vPos, false);
				}

				return true;
			}

			return false;
		}

		protected virtual void OnShattered()
		{
			if(m_pWorld.RecordingActions() == true)
				Disable();
			else
				m_bDead = true;
		}

		/// <summary>
		/// Fixes the block at height -1 and sets the tile to normal, so it is not handled as a
		/// water bridge again. At water level 1 it makes a floating bridge, otherwise a fixed one.
		/// bPlaySound is false for the instant case in Update.
		/// </summary>
		protected void TurnIntoBridge(bool bPlaySound)
		{
			m_fPosY = -1.0f;
			m_nState = (uint)EIceBlockState.EIBS_BRIDGE;

			m_pWorld.SetGridTileType(ETileType.ETT_NORMAL, m_anGridPos[0], m_anGridPos[1]);

			m_fStateTimer = 0.0f;

			if(m_pWorld.GetWaterLevel() == 1)
			{
				m_pCreatedBridge = m_pWorld.CreateSurfaceObject(m_pIceBlockResources.pFloatingSurfaceObjInfo, null, m_anGridPos[0], m_anGridPos[1]);

				if(bPlaySound == true)
				{
					PlaySoundEffect3D(m_pIceBlockResources.pSplooshSFX);

					if(m_pSlidingBlockResources.pSplooshPFX != null)
					{
						Galbenor.SParticleEffectObject	pParticle = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pSlidingBlockResources.pSplooshPFX);
						pParticle.fEffectLifeTime = 0.25f;
						pParticle.mPos = m_pShape.GetShapeObject().mPosition;
						Vector3 v = pParticle.mPos.AxisW;
						v.Y -= 0.5f;
						pParticle.mPos.AxisW = v;
					}
				}
			}
			else
			{
				m_pCreatedBridge = m_pWorld.CreateSurfaceObject(m_pIceBlockResources.pSurfaceObjInfo, null, m_anGridPos[0], m_anGridPos[1]);

				if(bPlaySound == true)
					PlaySoundEffect3D(m_pIceBlockResources.pBridgeSFX);
			}

			// As with shattering, the block is disabled while actions are recorded and removed
			// otherwise.
			if(m_pWorld.RecordingActions() == true)
				Disable();
			else
			{
				m_bDead = true;
			}
		}
	}
}
