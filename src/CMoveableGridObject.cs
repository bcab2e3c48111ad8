/*
 * Adds stepwise movement to a grid object. A direction queued in m_eNextMoveDir starts only when
 * the object is idle and CheckCollision finds the neighbouring cell free. Starting a step moves
 * the whole-cell position to the target at once and sets the local offset to one full cell back,
 * so the object still appears where it was. Update then eases the offset to zero at m_fMoveSpeed.
 * While an offset is nonzero, the object reports the two or four cells it overlaps.
 */
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class CMoveableGridObject : CGridObject
	{
		/// <summary>
		/// Step in progress; it becomes EGD_NONE once the offset reaches zero.
		/// </summary>
		protected EGridDir							m_eMoveDir;
		/// <summary>
		/// Queued step, started or discarded the next time Update finds the object idle.
		/// </summary>
		protected EGridDir							m_eNextMoveDir;
		protected float								m_fMoveSpeed;
		/// <summary>
		/// Set false when a step starts, and true again once within 0.1 of the target cell or when
		/// idle.
		/// </summary>
		protected bool								m_bCanMove;
		
		public CMoveableGridObject(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
			base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_eMoveDir = EGridDir.EGD_NONE;
			m_eNextMoveDir = EGridDir.EGD_NONE;
			// Cells per second, so at this speed a one-cell step takes a quarter of a second.
			m_fMoveSpeed = 4;
			m_bCanMove = true;
		}
		
		public override void Update(float fTimeDelta)
		{
			// The shape is placed before this frame's offset change, so the drawn position lags
			// the offsets by one frame.
			base.Update(fTimeDelta);

			float fMoveDelta = m_fMoveSpeed * fTimeDelta;
			// Limits motion to half a cell per frame. Example: speed 4 and 0.05 s give 0.2, so an
			// offset of 1 reaches 0 in five frames.
			if(fMoveDelta > (0.5f))
			{
				fMoveDelta = (0.5f);
			}
			
			switch(m_eMoveDir)
			{
				case EGridDir.EGD_LEFT:
					
					m_afLocalOffset[0] -= fMoveDelta;
					
					// An overshoot past zero is clamped and ends the step.
					if(m_afLocalOffset[0] <= 0)
					{
						m_eMoveDir = EGridDir.EGD_NONE;
						m_afLocalOffset[0] = 0;
					}
					else if(m_afLocalOffset[0] < 0.1f)
					{
						m_bCanMove = true;
					}
					
					break;
				
				case EGridDir.EGD_RIGHT:
					
					m_afLocalOffset[0] += fMoveDelta;
					
					if(m_afLocalOffset[0] >= 0)
					{
						m_eMoveDir = EGridDir.EGD_NONE;
						m_afLocalOffset[0] = 0;
					}
					else if(m_afLocalOffset[0] > -0.1f)
					{
						m_bCanMove = true;
					}
					
					break;
				
				case EGridDir.EGD_UP:
				
					m_afLocalOffset[1] += fMoveDelta;
					
					if(m_afLocalOffset[1] >= 0)
					{
						m_eMoveDir = EGridDir.EGD_NONE;
						m_afLocalOffset[1] = 0;
					}
					else if(m_afLocalOffset[1] > -0.1f)
					{
						m_bCanMove = true;
					}

					break;
				
				case EGridDir.EGD_DOWN:
				
					m_afLocalOffset[1] -= fMoveDelta;
					
					if(m_afLocalOffset[1] <= 0)
					{
						m_eMoveDir = EGridDir.EGD_NONE;
						m_afLocalOffset[1] = 0;
					}
					else if(m_afLocalOffset[1] < 0.1f)
					{
						m_bCanMove = true;
					}

					break;
				
				case EGridDir.EGD_NONE:
				
					m_bCanMove = true;
					break;
			}
			
			if((m_eMoveDir == EGridDir.EGD_NONE) && (m_eNextMoveDir != EGridDir.EGD_NONE))
			{
				// The queued direction is tested from the current cell before any position
				// changes; a blocked request is dropped, not retried.
				if(!CheckCollision((uint)m_eNextMoveDir))
				{
					m_eMoveDir = m_eNextMoveDir;
					m_eNextMoveDir = EGridDir.EGD_NONE;
					m_bCanMove = false;
					
					switch(m_eMoveDir)
					{
						case EGridDir.EGD_LEFT:
						
							// The whole cell changes now and the offset starts at +1, one full
							// cell back toward the old cell; Update counts it down to 0.
							Move(m_anGridPos[0] - 1, m_anGridPos[1], (1.0f), 0);
							break;
						
						case EGridDir.EGD_RIGHT:
						
							Move(m_anGridPos[0] + 1, m_anGridPos[1], -(1.0f), 0);
							break;

						case EGridDir.EGD_UP:
						
							Move(m_anGridPos[0], m_anGridPos[1] + 1, 0, -(1.0f));
							break;

						case EGridDir.EGD_DOWN:

							Move(m_anGridPos[0], m_anGridPos[1] - 1, 0, (1.0f));
							break;
						
						case EGridDir.EGD_NONE:
						default:
						
							break;
					}
				}
				else
				{
					m_eNextMoveDir = EGridDir.EGD_NONE;
				}
			}
		}
		
		public override uint GetNumberOfSquaresOccupied()
		{
			uint nNumSquares = 1;
			
			// Each axis with a nonzero offset doubles the count: 1 when settled, 2 when one offset
			// is nonzero, and 4 when both are.
			if(m_afLocalOffset[0] != 0)
			{
				nNumSquares *= 2;
			}
			
			if(m_afLocalOffset[1] != 0)
			{
				nNumSquares *= 2;
			}
			
			return nNumSquares;
		}
		
		/// <summary>
		/// Index 0 is the own cell, 1 is the neighbour on the axis with a nonzero offset (X if
		/// both), 2 is the Z neighbour and 3 is the diagonal; the sign of the offset picks the
		/// side. Example: after stepping right into cell 5 the X offset is -1, so index 1 is cell
		/// 4, the cell being left. Indexes above 3 give (0,0).
		/// </summary>
		public override void GetOccupiedSquare(out int pnPosXOut, out int pnPosZOut, uint nIndex)
		{
			pnPosXOut = 0;
			pnPosZOut = 0;

			switch(nIndex)
			{
				case 0:
				
					pnPosXOut = m_anGridPos[0];
					pnPosZOut = m_anGridPos[1];
					
					break;
				
				case 1:
				
					if(m_afLocalOffset[0] == 0)
					{
						if(m_afLocalOffset[1] < 0)
						{
							pnPosXOut = m_anGridPos[0];
							pnPosZOut = m_anGridPos[1] - 1;
						}
						else
						{
							pnPosXOut = m_anGridPos[0];
							pnPosZOut = m_anGridPos[1] + 1;
						}
					}
					else
					{
						if(m_afLocalOffset[0] < 0)
						{
							pnPosXOut = m_anGridPos[0] - 1;
							pnPosZOut = m_anGridPos[1];
						}
						else
						{
							pnPosXOut = m_anGridPos[0] + 1;
							pnPosZOut = m_anGridPos[1];
						}
					}
					
					break;
				
				case 2:
				
					if(m_afLocalOffset[1] < 0)
					{
						pnPosXOut = m_anGridPos[0];
						pnPosZOut = m_anGridPos[1] - 1;
					}
					else
					{
						pnPosXOut = m_anGridPos[0];
						pnPosZOut = m_anGridPos[1] + 1;
					}
					
					break;
				
				case 3:
				
					if(m_afLocalOffset[0] < 0)
					{
						if(m_afLocalOffset[1] < 0)
						{
							pnPosXOut = m_anGridPos[0] - 1;
							pnPosZOut = m_anGridPos[1] - 1;
						}
						else
						{
							pnPosXOut = m_anGridPos[0] - 1;
							pnPosZOut = m_anGridPos[1] + 1;
						}
					}
					else
					{
						if(m_afLocalOffset[1] < 0)
						{
							pnPosXOut = m_anGridPos[0] + 1;
							pnPosZOut = m_anGridPos[1] - 1;
						}
						else
						{
							pnPosXOut = m_anGridPos[0] + 1;
							pnPosZOut = m_anGridPos[1] + 1;
						}
					}
					
					break;
			}
		}
		
		public override bool IsPushable()
		{
			return true;
		}
		
		public override bool IsMoving()
		{
			return (m_eMoveDir != EGridDir.EGD_NONE) || (m_eNextMoveDir != EGridDir.EGD_NONE);
		}
		
		public EGridDir GetMoveDirection()
		{
			return m_eMoveDir;
		}

		public override bool CanMove(uint nMoveDir)
		{
			if(CheckCollision(nMoveDir))
			{
				return false;
			}
			
			return true;
		}
		
		protected virtual bool CheckCollision(uint nDirFlags)
		{
			// An object in the neighbour blocks only if that cell is its primary cell, so the
			// trailing cell of a moving object does not block here; that case still falls through
			// to the tile check.
			if(m_pWorld.GetGridCollision(m_anGridPos[0], m_anGridPos[1], nDirFlags, 1))
			{
				CGridObject pHitObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], nDirFlags, 1);
				if((pHitObject == null) || pHitObject.IsPrimaryOccupiedSquare(m_anGridPos[0], m_anGridPos[1], nDirFlags))
				{
					return true;
				}
			}
			
			switch(m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], nDirFlags, 1))
			{
				case ETileType.ETT_WALL:
				case ETileType.ETT_WATER:
				case ETileType.ETT_WATER_EDGE:
				case ETileType.ETT_WATER_BRIDGE:
				case ETileType.ETT_DEATH:
				case ETileType.ETT_DEEP_SNOW:
				
					return true;
					
				case ETileType.ETT_NORMAL:
				default:
					
					break;
			}

			return false;
		}
		
	}
}
