/*
 * Drives a projectile that flies in a straight horizontal line toward player 0 for 10 units of
 * time, then bursts and may leave a pickup block on the grid square it ends over. Fire sets the
 * start position, speed and direction after construction. Update moves the float position, keeps
 * the particle effect on it and handles the end of life, while UpdateShapePosition spins the
 * shape. Delete releases the effect, the light node and the looping flight sound.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	//--------------------------------------------------------------
	// SIceBallResourceData
	//--------------------------------------------------------------
	public class SIceBallResourceData
	{
		public Galbenor.SParticleEffect		pIceBallPFX;
		public Galbenor.SParticleEffect		pExplodePFX;
		public Galbenor.SSoundEffect		pFireSFX;
		public Galbenor.SSoundEffect		pFlyLoopSFX;
		public Galbenor.SSoundEffect		pImpactSFX;
	}

	//--------------------------------------------------------------
	// CIceBall
	//--------------------------------------------------------------
	public class CIceBall : CGridObject
	{
		protected SIceBallResourceData		m_pIceBallResources;
		protected Galbenor.SParticleEffectObject	m_pActiveEffect;
		protected Galbenor.SLightPoint			m_pLight;
		protected Galbenor.SRenderSceneNode		m_pLightNode;

		/// <summary>
		/// Free-floating position, separate from the grid position; GetWorldPosition reports this
		/// value.
		/// </summary>
		protected Vector3					m_vWorldPosition;
		/// <summary>
		/// Unit direction set by Fire; it stays zero if Fire finds no player, in which case the
		/// ball does not move.
		/// </summary>
		protected Vector3					m_vTravelDir;
		/// <summary>
		/// Time since Fire; it sets both the lifetime and the spin angle.
		/// </summary>
		protected float						m_fTimer;
		protected float						m_fSpeed;
		/// <summary>
		/// When true, the ball tries to leave a pickup block where it ends.
		/// </summary>
		protected bool						m_bPickup;
		protected uint						m_hSoundChannel;



		//--------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------
		public CIceBall(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
		: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pIceBallResources		= (SIceBallResourceData)pInfo.pData;

			Galbenor.LlMath.Vector3Zero(out m_vWorldPosition);
			Galbenor.LlMath.Vector3Zero(out m_vTravelDir);

			m_pActiveEffect			= Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceBallResources.pIceBallPFX);

			m_pLightNode			= Galbenor.LlScene.LlRenderSceneAddLight(m_pWorld.GetRenderScene(), (uint)EGridWorldLightGroup.EGWLG_DEFAULT, m_pLight, false);

			// Shape parts are hidden, and the ball is seen through the particle effect.
			m_pShape.EnableAllParts(false);

			m_fTimer				= 0.0f;

			m_hSoundChannel			= 0;
		}

		/// <summary>
		/// Each handle is released once and then nulled or zeroed, so the finalizer later finds
		/// nothing left to release.
		/// </summary>
		public override void Delete()
		{
			if (m_pActiveEffect != null)
			{
				Galbenor.LlParticleSystem.DestroyEffect(m_pActiveEffect);
				m_pActiveEffect				= null;
			}
			if (m_pLightNode != null)
			{
				Galbenor.LlScene.LlRenderSceneRemove(m_pLightNode);
				m_pLightNode	= null;
			}
			if (m_hSoundChannel != 0)
			{
				Galbenor.LlSound.ChannelStop(m_hSoundChannel);
				m_hSoundChannel		= 0;
			}

			base.Delete();
		}

		~CIceBall()
		{
			if (m_pActiveEffect != null)
			{
				Galbenor.LlParticleSystem.DestroyEffect(m_pActiveEffect);
				m_pActiveEffect				= null;
			}
			if (m_pLightNode != null)
			{
				m_pLightNode	= null;
			}
			if (m_hSoundChannel != 0)
			{
				Galbenor.LlSound.ChannelStop(m_hSoundChannel);
				m_hSoundChannel		= 0;
			}
		}


		//--------------------------------------------------------------
		// Functions for CGridObject
		//--------------------------------------------------------------
		public override EGridObjectType GetType()
		{
			return (EGridObjectType.EGOT_ICE_BALL);
		}

		public override bool IsCollidable()
		{
			return (false);
		}

		public override bool IsObstruction()
		{
			return (false);
		}

		public override void GetWorldPosition(out Vector3 pvPosOut)
		{
			pvPosOut				= m_vWorldPosition;
		}

		public override void Update(float fTimeDelta)
		{
			// Delete if exceed lifetime
			m_fTimer				+= fTimeDelta;
			Vector3		vStep;
			// Moves by direction × speed × time step: a speed of 4 over a 0.25 step advances 1
			// unit along the direction.
			Galbenor.LlMath.Vector3Scale(out vStep, ref m_vTravelDir, m_fSpeed * fTimeDelta);
			Galbenor.LlMath.Vector3Add(out m_vWorldPosition, ref m_vWorldPosition, ref vStep);
			if (m_pActiveEffect != null)
			{
				Galbenor.LlMath.Matrix4SetTranslation(ref m_pActiveEffect.mPos, ref m_vWorldPosition);
			}
			// Life ends after more than 10 units of accumulated time; no collision is tested along
			// the way.
			if (m_fTimer > 10.0f)
			{
				if (m_bPickup)
				{
					// create pickup block
					int	nPosX, nPosZ;
					// Adding 0.5 before the int cast rounds positive coordinates to the nearest
					// cell, so X 4.6 becomes 5; subtracting the world origin offset then turns it
					// into a grid index.
					nPosX = (int)(m_vWorldPosition.X + 0.5f) - m_pWorld.GetOriginOffsetX();
					nPosZ = (int)(m_vWorldPosition.Z + 0.5f) - m_pWorld.GetOriginOffsetZ();
					CGridObject	pOnGrid = m_pWorld.GetObjectOnGrid(nPosX, nPosZ);
					// An ice or snow block there is hit with flag value 1 and the square counts as
					// free, as it does for any non-blocking object; any other occupant prevents
					// the pickup block.
					if (pOnGrid != null && (pOnGrid.GetType() == EGridObjectType.EGOT_ICE_BLOCK || pOnGrid.GetType() == EGridObjectType.EGOT_SNOW_BLOCK))
					{
						pOnGrid.Hit(this, EGridDir.EGD_NONE, 1);
						pOnGrid = null;
					}
					else if (pOnGrid != null && (pOnGrid.GetFilter() & (uint)EGridObjectFilter.EGOF_NONBLOCKING) != 0)
					{
						pOnGrid = null;
					}

					if (pOnGrid == null)
					{
						m_pWorld.CreateGridObject(EGridObjectType.EGOT_PICKUP_BLOCK, nPosX, nPosZ);
						PlaySoundEffect3D(m_pIceBallResources.pImpactSFX);
					}
				}

				Galbenor.SParticleEffectObject	pEffect;
				pEffect					= Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pIceBallResources.pExplodePFX);
				Galbenor.LlMath.Matrix4SetTranslation(ref pEffect.mPos, ref m_vWorldPosition);
				// The burst effect is given a lifetime of 0.5 and placed at the ball's final
				// position.
				pEffect.fEffectLifeTime	= 0.5f;
				m_bDead					= true;
			}
		}

		//--------------------------------------------------------------
		// Functions for CIceBall
		//--------------------------------------------------------------
		public void Fire(ref Vector3 pvPos, float fSpeed, bool bPickup)
		{
			// Resets the lifetime along with the flight parameters.
			m_vWorldPosition			= pvPos;
			m_fTimer					= 0.0f;
			m_fSpeed					= fSpeed;
			m_bPickup					= bPickup;

			CPlayer	pPlayer				= m_pWorld.GetPlayer(0);
			if (pPlayer != null)
			{
				Vector3		vPlayerPos;
				pPlayer.GetWorldPosition(out vPlayerPos);
				// Setting the player's Y to the ball's Y keeps the direction horizontal before it
				// is normalised.
				vPlayerPos.Y			= m_vWorldPosition.Y;
				Vector3		vDir;
				Galbenor.LlMath.Vector3Subtract(out vDir, ref vPlayerPos, ref m_vWorldPosition);
				Galbenor.LlMath.Vector3Normalise(out vDir, ref vDir);
				m_vTravelDir			= vDir;
			}

			// play sound effect
			PlaySoundEffect3D(m_pIceBallResources.pFireSFX);
			// The flight loop's channel is stored so that Delete can stop it.
			m_hSoundChannel				= PlaySoundEffect3D(m_pIceBallResources.pFlyLoopSFX, true, ref m_vWorldPosition);
		}

		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();

			Vector4		vPos			= m_mRenderGroundPos.RowW;
			vPos.Y						-= 0.5f;
			// The rotation angle is m_fTimer × 2π, one full turn per unit of m_fTimer about the
			// second rotation axis.
			Galbenor.LlMath.Matrix4SetRotation(ref m_mRenderGroundPos, 0.0f, m_fTimer * FMath.PI * 2.0f, 0.0f);
			m_pShape.SetPosition(ref m_mRenderGroundPos);
		}
	}
}
