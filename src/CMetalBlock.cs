/*
 * Implements a sliding metal block that sinks into a water-bridge tile and becomes walkable floor,
 * and glows while it rests on a foot switch. Update runs this class's state logic first and then
 * always calls the base Update. HandleSurfaceTileType puts the block into the sinking state, and
 * Update lowers it each frame until TurnIntoBridge turns the tile into normal ground. SetOnSwitch
 * links the block to a switch, and Update drops that link once the switch is invalid or no longer
 * on the block's square. FallenIntoWater starts a timer, and when it runs out the block dies and
 * the level manager is told.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CMetalBlock : CSlidingBlock
	{
		public CMetalBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, UInt32 nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pOnSwitch = null;
			m_fLightAmount = 0.0f;
		}

		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_METAL_BLOCK;
		}

		public override void Update(float fTimeDelta)
		{
			switch (m_nState)
			{
			case (uint)EMetalBlockState.EMBS_BECOMING_BRIDGE:
				{
					// The block only sinks once its current slide has stopped. Velocity drops by
					// 0.05 each frame and is not scaled by time. Starting from Y 0, the block is
					// at -0.75 after five frames and -1.05 after six, so it becomes a bridge on
					// the sixth frame.
					if (m_eMoveDir == EGridDir.EGD_NONE)
					{
						m_fVelY -= 0.05f;
						m_fPosY += m_fVelY;

						if (m_fPosY <= -1.0f)
						{
							TurnIntoBridge();
						}
					}
				}
				break;
			case (uint)EMetalBlockState.EMBS_BRIDGE:
				{
				}
				break;
			case (uint)ESlidingBlockState.ESBS_FALLING:
				{
				}
				break;
			case (uint)EMetalBlockState.EMBS_FALLEN_IN_WATER:
				{
					if (m_fStateTimer > 1.0f)
					{
						m_bDead = true;
						m_pWorld.GetLevelManager().MetalBlockLost();
					}
				}
				break;
			default:
				{
					// The glow logic runs only when the surface tile caused no action. Any slide
					// that is queued or under way clears the pending push.
					if (!HandleSurfaceTileType(m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], 0, 1)))
					{
						if (m_eNextMoveDir != EGridDir.EGD_NONE || m_eMoveDir != EGridDir.EGD_NONE)
						{
							m_ePushDir = EGridDir.EGD_NONE;
						}

						float fTarget = 0.0f;

						if (m_pOnSwitch != null)
						{
							// The glow target stays 1 only while the linked switch is valid and on
							// exactly the block's square. Otherwise the link is dropped for good,
							// and the glow eases back toward 0.
							if (m_pWorld.CheckValidGridObject(m_pOnSwitch) &&
								m_pOnSwitch.GetGridPosX() == m_anGridPos[0] &&
								m_pOnSwitch.GetGridPosZ() == m_anGridPos[1])
							{
								fTarget = 1.0f;
							}
							else
							{
								m_pOnSwitch = null;
							}
						}

						m_fLightAmount = LlMath.LERPFloat(fTarget, m_fLightAmount, 0.8f);
					}
				}
				break;
			}

			base.Update(fTimeDelta);
		}

		public override void Render()
		{
			// Below 0.1 no glow decal is drawn. At full light the first colour channel gets 200,
			// and the decal is lifted one unit along the ground normal.
			if (m_fLightAmount > 0.1f)
			{
				Vector3 vPos;
				GetRenderPosition(out vPos);

				Vector3 vNormal;
				GetGroundNormal(out vNormal);
				LlMath.Vector3Add(out vPos, ref vPos, ref vNormal);

				int nBlueness = (int)(m_fLightAmount * 200.0f);

				CDecalRenderer.g_DecalRenderer.RenderDecal(
					vPos, vPos, 0.25f,
					EDecalTypes.EDECAL_BLOCK_GLOW,
					new Colour((byte)nBlueness, (byte)80, (byte)255, (byte)0),
					vNormal
				);
			}
		}

		public void SetOnSwitch(CFootSwitch pSwitch)
		{
			m_pOnSwitch = pSwitch;
		}

		public override bool IsCollidable()
		{
			// A finished bridge neither collides nor obstructs, so other objects can move onto its
			// square.
			return m_nState != (uint)EMetalBlockState.EMBS_BRIDGE;
		}

		public override bool IsObstruction()
		{
			return m_nState != (uint)EMetalBlockState.EMBS_BRIDGE;
		}

		protected override bool HandleSurfaceTileType(ETileType eType)
		{
			bool bTookAction = false;

			// At water level 1 the bridge tile gets only the base handling, so the block never
			// sinks there.
			if (m_pWorld.GetWaterLevel() == 1)
			{
				bTookAction = base.HandleSurfaceTileType(eType);
			}
			else
			{
				switch (eType)
				{
				case ETileType.ETT_WATER_BRIDGE:
					{
						m_ePushDir = EGridDir.EGD_NONE;
						m_eNextMoveDir = EGridDir.EGD_NONE;
						m_nState = (uint)EMetalBlockState.EMBS_BECOMING_BRIDGE;
						m_fVelY = 0.0f;
						m_fStateTimer = 0.0f;
						bTookAction = true;
					}
					break;
				default:
					{
						bTookAction = base.HandleSurfaceTileType(eType);
					}
					break;
				}
			}

			return bTookAction;
		}

		protected override void FallenIntoWater()
		{
			m_nState = (uint)EMetalBlockState.EMBS_FALLEN_IN_WATER;
			m_fStateTimer = 0.0f;
		}

		protected void TurnIntoBridge()
		{
			// Snapping to -1 hides any overshoot from the last frame of velocity.
			m_fPosY = -1.0f;
			m_nState = (uint)EMetalBlockState.EMBS_BRIDGE;
			m_pWorld.SetGridTileType(ETileType.ETT_NORMAL, m_anGridPos[0], m_anGridPos[1], 0);
			m_fStateTimer = 0.0f;
		}

		protected float m_fLightAmount;
		protected CFootSwitch m_pOnSwitch;

		protected enum EMetalBlockState
		{
			/// <summary>
			/// These values share m_nState with ESlidingBlockState, and Update switches on both.
			/// They must therefore differ from the sliding states, because duplicate case labels
			/// would not compile.
			/// </summary>
			EMBS_BECOMING_BRIDGE = 3,
			EMBS_BRIDGE,
			EMBS_FALLEN_IN_WATER,
			EMETAL_BLOCK_STATE_END
		};
	}
}
