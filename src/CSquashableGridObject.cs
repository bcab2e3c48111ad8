/*
 * Lets a moveable object be squashed. When another object hits it, it records the squasher and the
 * direction, and UpdateSquashed then carries it ahead of the squasher each time it runs. It dies
 * if the squasher disappears, is a dying player, or pushes it into a blocked cell. If the next
 * cell holds another squashable object, the squash passes on to that object, so squashes can
 * chain. OnSquashed and Die are the hooks for subclasses.
 */
using System;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class CSquashableGridObject : CMoveableGridObject
	{
		protected EGridDir							m_eSquashDir;
		
		protected CGridObject						m_pSquashedByObject;
		/// <summary>
		/// Counts accepted squashes and is never reset here.
		/// </summary>
		protected uint								m_nSquashCount;
		
		protected uint								m_nSquashFlags;
		
		public CSquashableGridObject(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash) :
			base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pSquashedByObject = null;
			m_eSquashDir = EGridDir.EGD_NONE;
			m_nSquashCount = 0;
			
			m_nSquashFlags = 0;
		}

		/// <summary>
		/// Not collidable while a squasher is recorded.
		/// </summary>
		public override bool IsCollidable()
		{
			return (m_pSquashedByObject == null);
		}
		
		public override bool IsSquashable(EGridDir eSquashDir)
		{
			return true;
		}

		public override void Squash(CGridObject pSquashedBy, EGridDir eDir, uint nHitFlags = 0)
		{
			// Ignored while already squashed or dead, so a second squasher cannot take over.
			if((m_pSquashedByObject == null) && !m_bDead)
			{
				bool bAccept = false;
				
				if((eDir == EGridDir.EGD_LEFT) || (eDir == EGridDir.EGD_RIGHT)) // Horizontal movement
				{
					// A sideways push is accepted when the squasher is in the same Z row, or when
					// this object is more than half a cell off its row in Z; vertical pushes check
					// X the same way.
					if((pSquashedBy.GetGridPosZ() == m_anGridPos[1]) || (Math.Abs(m_afLocalOffset[1]) > (0.5f)))
					{
						bAccept = true;
					}
				}
				
				else if((eDir == EGridDir.EGD_UP) || (eDir == EGridDir.EGD_DOWN)) // Vertical movement
				{
					if((pSquashedBy.GetGridPosX() == m_anGridPos[0]) || (Math.Abs(m_afLocalOffset[0]) > (0.5f)))
					{
						bAccept = true;
					}
				}
				
				if(bAccept)
				{
					// This object takes the squasher's user along with its direction and flags.
					m_eUser = pSquashedBy.GetUser();
					m_pSquashedByObject = pSquashedBy;
					m_eSquashDir = eDir;
					m_nSquashFlags = nHitFlags;
					m_nSquashCount++;
					
					OnSquashed();
				}
			}
		}
		
		public override bool IsMoving()
		{
			return base.IsMoving() || (m_eSquashDir != EGridDir.EGD_NONE);
		}
		
		public override int GetSquashMultiplier()
		{
			if(m_pSquashedByObject != null)
			{
				// A squasher the world no longer holds is forgotten, and the multiplier falls back
				// to 1.
				if(m_pWorld.CheckValidGridObject(m_pSquashedByObject))
				{
					return m_pSquashedByObject.GetSquashMultiplier();
				}
				else
				{
					m_pSquashedByObject = null;
				}
			}
			return 1;
		}
		
		public uint GetSquashFlags()
		{
			return m_nSquashFlags;
		}
		
		protected virtual void OnSquashed()
		{
		}

		protected virtual void OnUnsquashed()
		{
		}
		
		protected virtual void Die()
		{
			m_bDead = true;
		}
		
		protected void UpdateSquashed()
		{
			// Losing the squasher, either by its removal or by its death as a player, kills this
			// object.
			if((m_pSquashedByObject == null) || !m_pWorld.CheckValidGridObject(m_pSquashedByObject)
				|| ((m_pSquashedByObject.GetType() == EGridObjectType.EGOT_PLAYER) && ((CPlayer)m_pSquashedByObject).IsDying()))
			{
				m_pSquashedByObject = null;
				Die();
			}
			else
			{
				// A squasher that has stopped releases this object without killing it.
				if(!m_pSquashedByObject.IsMoving())
				{
					m_eSquashDir = EGridDir.EGD_NONE;
					m_pSquashedByObject = null;
				}
				else
				{
					int[] anPos = new int[2];
					anPos[0] = m_pSquashedByObject.GetGridPosX();
					anPos[1] = m_pSquashedByObject.GetGridPosZ();

					float[] afOffset = new float[2];
					afOffset[0] = m_pSquashedByObject.GetLocalOffsetX();
					afOffset[1] = m_pSquashedByObject.GetLocalOffsetZ();

					bool bMoved = false;
					switch(m_eSquashDir)
					{
						case EGridDir.EGD_LEFT:
							
							// The target is one cell ahead of the squasher plus the squasher's
							// offset, and this object moves only if the target is further along.
							// Example: a squasher at X 5 with offset -0.4 moving right gives 6 -
							// 0.4 = 5.6; from 5.0 this object moves to cell 6 with offset -0.4.
							anPos[0]--;
							
							if((anPos[0] + afOffset[0]) < (float)(m_anGridPos[0] + m_afLocalOffset[0]))
							{
								Move(anPos[0], anPos[1], afOffset[0], afOffset[1]);
								bMoved = true;
							}
							
							break;

						case EGridDir.EGD_RIGHT:
							
							anPos[0]++;

							if((anPos[0] + afOffset[0]) > (m_anGridPos[0] + m_afLocalOffset[0]))
							{
								Move(anPos[0], anPos[1], afOffset[0], afOffset[1]);
								bMoved = true;
							}
							
							break;

						case EGridDir.EGD_UP:
						
							anPos[1]++;

							if((anPos[1] + afOffset[1]) > (m_anGridPos[1] + m_afLocalOffset[1]))
							{
								Move(anPos[0], anPos[1], afOffset[0], afOffset[1]);
								bMoved = true;
							}
							
							break;

						case EGridDir.EGD_DOWN:
						
							anPos[1]--;

							if((anPos[1] + afOffset[1]) < (m_anGridPos[1] + m_afLocalOffset[1]))
							{
								Move(anPos[0], anPos[1], afOffset[0], afOffset[1]);
								bMoved = true;
							}

							break;
					}
					
					// With no direction bits, the check concerns the cell just entered. It is
					// fatal unless that cell holds a non-obstructing squashable object on a tile
					// other than deep snow.
					if(bMoved && CheckCollision(0))
					{
						CGridObject pHitObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], 0, 1);
						ETileType nTile = m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], 0, 1);
						
						if((pHitObject == null) || pHitObject.IsObstruction() || !pHitObject.IsSquashable(m_eSquashDir) || (nTile == ETileType.ETT_DEEP_SNOW))
						{
							m_pSquashedByObject = null;
							Die();
							return;
						}
					}

					if(!m_bDead)
					{
						// Looks one cell ahead in the squash direction and passes the squash, with
						// the same flags, to a squashable object whose primary cell is there; deep
						// snow stops the chain.
						if(CheckCollision((uint)m_eSquashDir))
						{
							ETileType nTile = m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], (uint)m_eSquashDir, 1);
							if(!(nTile == ETileType.ETT_DEEP_SNOW))
							{
								CGridObject pSquashObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], (uint)m_eSquashDir, 1);
								if((pSquashObject != null) && pSquashObject.IsSquashable(m_eSquashDir)
									&& pSquashObject.IsPrimaryOccupiedSquare(m_anGridPos[0], m_anGridPos[1], (uint)m_eSquashDir))
								{
									pSquashObject.Squash(this, m_eSquashDir, m_nSquashFlags);
								}
							}
						}
					}
				}
			}
		}
	}
}
