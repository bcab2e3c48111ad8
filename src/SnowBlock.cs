/*
 * Implements a snow block that breaks when pushed or hit, melts when hit by flame, and can drop
 * from the sky. Update always runs the base first, then exactly one branch: falling (gravity, one
 * bounce, striking whatever stands beneath it, shading the player), shattered (removal after 0.3
 * s), or melting (shrinking, then removal after 1 s). Break plays the break effects and awards
 * points once. While the world records actions, removal uses Disable rather than death, and
 * UndoLastAction restores the block's starting state.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class SSnowBlockResourceData
	{
		public SSoundEffect pBreakSFX;
		public SParticleEffect pBreakPFX;
		public SParticleEffect pMeltPFX;
		public SParticleEffect pSparklePFX;
		public SSoundEffect pMeltSFX;
		public int nPoints;
	}


	public class CSnowBlock : CGridObject
	{
		public CSnowBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, UInt32 nHash) :
			base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_bShattered = false;
			m_pResources = (SSnowBlockResourceData)pInfo.pData;

			m_pShape.PlayAnimation(HASH_BREAK_IDLE, 0, 1.0f, 1.0f, 0.0f, 0.0f, UInt32.MaxValue, UInt32.MaxValue);

			m_fScale = 1.0f;
			m_bMelting = false;
			m_bShattered = false;
			m_fMeltDelay = 0.0f;
			m_fVelY = 0.0f;
			m_bFallingFromSky = false;

			m_nFilter |= GRID_OBJECT_FILTER_DESTRUCTIBLE;
			m_nFilter |= GRID_OBJECT_FILTER_FREEZABLE;

			// The sparkle effect is optional. When it exists the block owns it and destroys it in
			// Delete.
			if (m_pResources.pSparklePFX != null)
			{
				m_pSparkleEffect = LlParticleSystem.CreateEffect(
					CGameManager.g_GameManager.GetParticleSystem(),
					m_pResources.pSparklePFX);
			}
			else
			{
				m_pSparkleEffect = null;
			}

			UpdateShapePosition();
		}

		public override void Delete()
		{
			if (m_pSparkleEffect != null)
			{
				LlParticleSystem.DestroyEffect(m_pSparkleEffect);
				m_pSparkleEffect = null;
			}
		}

		~CSnowBlock()
		{
		}

		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_SNOW_BLOCK;
		}

		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);

			if (m_bFallingFromSky)
			{
				// Gravity is 10 units/s² and fall speed is capped at 20. With fTimeDelta 0.1, one
				// frame takes velocity from 0 to -1 and moves the block down 0.1.
				m_fVelY -= 10.0f * fTimeDelta;

				if (m_fVelY < -20.0f)
				{
					m_fVelY = -20.0f;
				}

				m_fPosY += m_fVelY * fTimeDelta;

				// The first ground contact bounces the block up at 2 units/s, which reaches about
				// 0.2 high for about 0.4 s. The second contact ends the fall.
				if (m_fPosY < 0.0f)
				{
					m_fPosY = 0.0f;
					if (m_bBounced)
					{
						m_bFallingFromSky = false;
					}
					else
					{
						m_bBounced = true;
						m_fVelY = 2.0f;
					}
				}
				else if (m_fPosY < 1.5f)
				{
					// Below 1.5 high, if the object on this square counts the square as its
					// primary one, the fall stops. That object is hit, and this block breaks
					// itself through Hit with no flags.
					CGridObject pOnTopOf = m_pWorld.GetObjectOnGrid(
						m_anGridPos[0],
						m_anGridPos[1],
						0,
						1);

					if (pOnTopOf != null)
					{
						if (pOnTopOf.IsPrimaryOccupiedSquare(
							m_anGridPos[0],
							m_anGridPos[1],
							0,
							1))
						{
							m_bFallingFromSky = false;
							pOnTopOf.Hit(this, EGridDir.EGD_NONE, 0);
							Hit(null, EGridDir.EGD_NONE, 0);
						}
					}
				}
				else
				{
					// Above 1.5 high, only player 0 is checked. That player is shaded while
					// standing on the block's square.
					UInt32 nPlayer = 0;
					CPlayer pPlayer = m_pWorld.GetPlayer(nPlayer);
					if (pPlayer != null)
					{
						if (pPlayer.GetGridPosX() == m_anGridPos[0] &&
							pPlayer.GetGridPosZ() == m_anGridPos[1])
						{
							pPlayer.SetInShadow();
						}
					}
				}
			}
			else if (m_bShattered)
			{
				m_fShatterTimer += fTimeDelta;

				// The block is removed 0.3 s after breaking.
				if (m_fShatterTimer > 0.3f)
				{
					// While actions are recorded, the block is only disabled so that
					// UndoLastAction can bring it back. Otherwise it is marked dead.
					if (m_pWorld.RecordingActions())
					{
						Disable();
					}
					else
					{
						m_bDead = true;
					}
				}
				else
				{

				}
			}
			else if (m_bMelting)
			{
				m_fMeltTimer += fTimeDelta;

				if (m_fMeltTimer > 1.0f)
				{
					if (m_pWorld.RecordingActions())
					{
						Disable();
					}
					else
					{
						m_bDead = true;
					}
				}
				else
				{
					// Shrinking starts after the melt delay and reaches 0 at one second. With
					// delay 0.5 and timer 0.75, the scale is 0.25 / 0.5 = 0.5.
					if (m_fMeltTimer > m_fMeltDelay)
					{
						m_fScale = (1.0f - m_fMeltTimer) / (1.0f - m_fMeltDelay);
					}
					else
					{
						m_fScale = 1.0f;
					}
				}
			}
		}

		public override bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			// A push always tries to break the block. The result is true only for the first break.
			return Break(eUser, 0);
		}

		public override void Hit(CGridObject pHitBy, EGridDir eDir, UInt32 nFlags)
		{
			// The flame flag takes precedence and melts instead of breaking. If there is no
			// hitter, the break is credited to no user.
			if ((nFlags & (uint)EGridObjectHitFlags.EGOHF_FLAME) != 0)
			{
				Melt();
			}
			else if (pHitBy != null)
			{
				Break(pHitBy.GetUser(), nFlags);
			}
			else
			{
				Break(EGridObjectUser.EGOU_NONE, nFlags);
			}
		}

		public override void FallFromSky(float fStartY)
		{
			m_fPosY = fStartY;
			m_bFallingFromSky = true;
			m_bBounced = false;
			UpdateShapePosition();
		}

		public override void Render()
		{
		}

		public override bool IsPushable()
		{
			return true;
		}

		public override bool IsBreakable()
		{
			return true;
		}

		public override bool IsCollidable()
		{
			// A block that is still falling does not collide until after its first bounce.
			return !m_bFallingFromSky || m_bBounced;
		}

		public void Melt(float fDelay = 0.0f)
		{
		}

		// Jump back in time 1 step
		public override void UndoLastAction()
		{
			// Restores the state the constructor sets up: all parts visible, idle animation, full
			// scale, not falling, and the filter bits set again.
			m_pShape.EnableAllParts(true);

			m_pShape.PlayAnimation(HASH_BREAK_IDLE, 0, 1.0f, 1.0f, 0.0f, 0.0f, UInt32.MaxValue, UInt32.MaxValue);

			m_fScale = 1.0f;
			m_bMelting = false;
			m_bShattered = false;
			m_fMeltDelay = 0.0f;

			LlParticleSystem.EnableEffect(m_pSparkleEffect, true);

			m_fVelY = 0.0f;
			m_bFallingFromSky = false;

			m_nFilter |= GRID_OBJECT_FILTER_DESTRUCTIBLE;
			m_nFilter |= GRID_OBJECT_FILTER_FREEZABLE;

			UpdateShapePosition();
			m_bDisabled = false;
		}

		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();

			Vector3 vPos;
			GetWorldPosition(out vPos);

			float fScale = m_fScale;
			// A touched block is drawn 10% larger.
			if (m_bTouched)
			{
				fScale *= 1.1f;
			}

			Matrix4 mPos;
			LlMath.Matrix4SetIdentity(out mPos);
			LlMath.Matrix4SetScale(out mPos, fScale, fScale, fScale);
			LlMath.Matrix4SetTranslation(ref mPos, ref vPos);

			// On a surface object, the matrix is moved onto that surface before it is applied.
			CSurfaceObject pSurface = m_pWorld.GetGridSurfaceObject(m_anGridPos[0], m_anGridPos[1]);
			if (pSurface != null)
			{
				pSurface.TransformPointOnSurface(out mPos, ref mPos);
			}

			m_pShape.SetPosition(ref mPos);

			if (m_pSparkleEffect != null)
			{
				// The sparkle effect follows the block, one unit above its world position.
				vPos.Y += 1.0f;
				LlMath.Matrix4SetTranslation(ref mPos, ref vPos);
				m_pSparkleEffect.mPos = mPos;
			}
		}

		protected bool Break(EGridObjectUser eUser, UInt32 nFlags)
		{
			bool bBroke = false;

			// This guard makes a block break only once. Later calls return false and award no
			// points.
			if (m_bShattered == false)
			{
				m_eUser = eUser;

				LlParticleSystem.EnableEffect(m_pSparkleEffect, false);

				m_bShattered = true;
				m_fShatterTimer = 0.0f;

				PlaySoundEffect3D(m_pResources.pBreakSFX);

				m_pShape.PlayAnimation(HASH_BREAK_EXPLODE, 0, 1.0f, 1.0f, 0.0f, 0.0f, UInt32.MaxValue, UInt32.MaxValue);

				if (m_pResources.pBreakPFX != null)
				{
					SParticleEffectObject Effect = LlParticleSystem.CreateEffect(
						CGameManager.g_GameManager.GetParticleSystem(),
						m_pResources.pBreakPFX);

					Effect.mPos = m_pShape.GetShapeObject().mPosition;
					Effect.fEffectLifeTime = 0.2f;
				}

				// Points are awarded only when the no-points flag is clear and the resource value
				// is nonzero, and they go to the user that broke the block.
				if ((nFlags & (uint)EGridObjectHitFlags.EGOHF_NO_POINTS) == 0 && m_pResources.nPoints != 0)
				{
					Vector3 vPos;
					GetWorldPosition(out vPos);
					m_pWorld.GetHUD().ScorePoints(m_eUser, m_pResources.nPoints, ref vPos, false);
				}

				bBroke = true;
			}

			return bBroke;
		}

		protected bool m_bFallingFromSky;
		protected float m_fVelY;
		protected bool m_bBounced;
		protected bool m_bShattered;
		protected float m_fShatterTimer;
		protected bool m_bMelting;
		protected float m_fMeltTimer;
		protected float m_fMeltDelay;
		protected float m_fScale;
		protected SParticleEffectObject m_pSparkleEffect;
		protected SSnowBlockResourceData m_pResources;
		/// <summary>
		/// Animation ids are hashed from the names when each instance is created and passed to
		/// PlayAnimation.
		/// </summary>
		UInt32 HASH_BREAK_EXPLODE = (UInt32)"EXPLODE".GetHashCode();
		UInt32 HASH_BREAK_IDLE = (UInt32)"IDLE".GetHashCode();
	}
}
