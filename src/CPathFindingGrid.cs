/*
 * Runs a breadth-first flood fill over a 2D grid, giving each cell it reaches a step count from
 * one or more target cells. Callers then use that count to move toward or away from the targets.
 * The usual order is Reset, then SetObstruction and SetTargetPosition, then Update, and only then
 * the direction and isolation queries. Update drains a ring-buffer queue one distance ring at a
 * time until no new cells are found. Each cell packs flags into its top four bits and a distance
 * into its low 28 bits, and is indexed as x * sizeZ + z.
 */
using System;
using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class CPathFindingGrid
	{
		public CPathFindingGrid(UInt32 nSizeX, UInt32 nSizeZ)
		{
			m_nSizeX = nSizeX;
			m_nSizeZ = nSizeZ;
			m_nActiveListStart = 0;
			m_nActiveListCount = 0;
			// The queue holds one slot per cell. Update enqueues a cell only when its flag bits
			// are zero and sets VISITED on it at once, so a cell is never queued twice from
			// Update.
			m_nActiveListSize = m_nSizeX * m_nSizeZ;
			m_aDistanceGrid = new UInt32[m_nSizeX * m_nSizeZ];
			m_aActiveListX = new Int32[m_nSizeX * m_nSizeZ];
			m_aActiveListZ = new Int32[m_nSizeX * m_nSizeZ];
		}

		~CPathFindingGrid()
		{
			m_aDistanceGrid = null;
			m_aActiveListX = null;
			m_aActiveListZ = null;
		}

		public void Reset()
		{
			// A zero value means a cell is neither obstructed nor visited, so the flood fill can
			// enter it.
			Array.Clear(m_aDistanceGrid, 0, (int)(m_nSizeX * m_nSizeZ));
			m_nActiveListStart = 0;
			m_nActiveListCount = 0;
		}

		public void SetObstruction(Int32 nPosX, Int32 nPosZ)
		{
			// Only the upper bound of the index is checked. On a 4 by 4 grid, (1, 2) maps to index
			// 1 * 4 + 2 = 6.
			Int32 nPos = nPosX * (Int32)m_nSizeZ + nPosZ;
			if (nPos < m_nSizeX * m_nSizeZ)
			{
				m_aDistanceGrid[nPos] = PATHFINDING_OBSTRUCTION;
			}
		}

		public void SetTargetPosition(Int32 nPosX, Int32 nPosZ)
		{
			Int32 nPos = nPosX * (Int32)m_nSizeZ + nPosZ;
			if (nPos < m_nSizeX * m_nSizeZ)
			{
				// A target is stored as visited with distance 1, so its neighbours get 2, theirs
				// get 3, and so on. No reached cell has distance 0.
				m_aDistanceGrid[nPos] = PATHFINDING_VISITED + 1;
				m_aActiveListX[(m_nActiveListStart + m_nActiveListCount) % m_nActiveListSize] = nPosX;
				m_aActiveListZ[(m_nActiveListStart + m_nActiveListCount) % m_nActiveListSize] = nPosZ;
				m_nActiveListCount++;
			}
		}

		public void Update()
		{
			while (m_nActiveListCount != 0)
			{
				// Each pass takes a snapshot of the current batch and moves the start past it. New
				// cells are then appended after the batch, which keeps rings in order. For
				// example, one target produces a batch of up to 4 cells on the next pass.
				UInt32 nActiveListCount = m_nActiveListCount;
				UInt32 nActiveListStart = m_nActiveListStart;

				m_nActiveListCount = 0;
				m_nActiveListStart = (nActiveListStart + nActiveListCount) % m_nActiveListSize;

				for (uint nActiveListIndex = 0; nActiveListIndex < nActiveListCount; nActiveListIndex++)
				{
					UInt32 nListIndex = (nActiveListStart + nActiveListIndex) % m_nActiveListSize;
					Int32 nX = m_aActiveListX[nListIndex];
					Int32 nZ = m_aActiveListZ[nListIndex];
					Int32 nGridIndex = (Int32)(nX * m_nSizeZ + nZ);
					// Despite the name, this is the plain step count with the flags masked off.
					UInt32 nDistanceSourceSquared = m_aDistanceGrid[nGridIndex] & PATHFINDING_VALUE_MASK;

					UInt32 nDistance;
					if (nX > 0)
					{
						UInt32 nGridCheckIndex = (UInt32)nGridIndex - m_nSizeZ;
						nDistance = m_aDistanceGrid[nGridCheckIndex];

						// Any flag bit blocks entry, whether obstruction or visited. This stops
						// the fill at walls and keeps each cell's first, and therefore shortest,
						// distance.
						if ((nDistance & PATHFINDING_FLAG_MASK) == 0)
						{
							m_aDistanceGrid[nGridCheckIndex] = (nDistanceSourceSquared + 1) | PATHFINDING_VISITED;
							UInt32 nNewListIndex = (m_nActiveListStart + m_nActiveListCount) % m_nActiveListSize;
							m_aActiveListX[nNewListIndex] = nX - 1;
							m_aActiveListZ[nNewListIndex] = nZ;
							m_nActiveListCount++;
						}
					}
					if (nX < m_nSizeX - 1)
					{
						UInt32 nGridCheckIndex = (UInt32)nGridIndex + m_nSizeZ;
						nDistance = m_aDistanceGrid[nGridCheckIndex];

						if ((nDistance & PATHFINDING_FLAG_MASK) == 0)
						{
							m_aDistanceGrid[nGridCheckIndex] = (nDistanceSourceSquared + 1) | PATHFINDING_VISITED;
							UInt32 nNewListIndex = (m_nActiveListStart + m_nActiveListCount) % m_nActiveListSize;
							m_aActiveListX[nNewListIndex] = nX + 1;
							m_aActiveListZ[nNewListIndex] = nZ;
							m_nActiveListCount++;
						}
					}
					if (nZ < m_nSizeZ - 1)
					{
						UInt32 nGridCheckIndex = (UInt32)(nGridIndex + 1);
						nDistance = m_aDistanceGrid[nGridCheckIndex];

						if ((nDistance & PATHFINDING_FLAG_MASK) == 0)
						{
							m_aDistanceGrid[nGridCheckIndex] = (nDistanceSourceSquared + 1) | PATHFINDING_VISITED;
							UInt32 nNewListIndex = (m_nActiveListStart + m_nActiveListCount) % m_nActiveListSize;
							m_aActiveListX[nNewListIndex] = nX;
							m_aActiveListZ[nNewListIndex] = nZ + 1;
							m_nActiveListCount++;
						}
					}
					if (nZ > 0)
					{
						UInt32 nGridCheckIndex = (UInt32)(nGridIndex - 1);
						nDistance = m_aDistanceGrid[nGridCheckIndex];

						if ((nDistance & PATHFINDING_FLAG_MASK) == 0)
						{
							m_aDistanceGrid[nGridCheckIndex] = (nDistanceSourceSquared + 1) | PATHFINDING_VISITED;
							UInt32 nNewListIndex = (m_nActiveListStart + m_nActiveListCount) % m_nActiveListSize;
							m_aActiveListX[nNewListIndex] = nX;
							m_aActiveListZ[nNewListIndex] = nZ - 1;
							m_nActiveListCount++;
						}
					}
				}
			}
		}

		public bool IsPositionIsolated(Int32 nPosX, Int32 nPosZ)
		{
			// Squares that are out of bounds, never reached by the fill, or exactly an obstruction
			// all count as isolated.
			if (nPosX >= 0 && nPosX < m_nSizeX && nPosZ >= 0 && nPosZ < m_nSizeZ)
			{
				Int32 nGridIndex = (Int32)(nPosX * m_nSizeZ + nPosZ);
				if (m_aDistanceGrid[nGridIndex] == 0 || m_aDistanceGrid[nGridIndex] == PATHFINDING_OBSTRUCTION)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		public EGridDir GetDirectionTowards(Int32 nPosX, Int32 nPosZ, UInt32 nMaxDistance = 0)
		{
			// The method answers only for cells the fill reached. A nonzero nMaxDistance limits
			// answers to cells whose distance is below it: with 5, a cell at distance 5 gets
			// EGD_NONE.
			Int32 nGridIndex = (Int32)(nPosX * m_nSizeZ + nPosZ);
			if (nGridIndex < m_nSizeX * m_nSizeZ && (m_aDistanceGrid[nGridIndex] & PATHFINDING_VISITED) != 0)
			{
				UInt32 distanceToTarget = m_aDistanceGrid[nGridIndex] & PATHFINDING_VALUE_MASK;

				if (nMaxDistance == 0 || distanceToTarget < nMaxDistance)
				{
					UInt32 distance;
					// Neighbours are tried in the order left, right, up, down. The first one that
					// is not an obstruction and has a smaller stored distance wins, so ties go to
					// the earlier direction.
					if (nPosX > 0)
					{
						distance = m_aDistanceGrid[nGridIndex - m_nSizeZ];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) < distanceToTarget)
						{
							return EGridDir.EGD_LEFT;
						}
					}

					if (nPosX < m_nSizeX - 1)
					{
						distance = m_aDistanceGrid[nGridIndex + m_nSizeZ];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) < distanceToTarget)
						{
							return EGridDir.EGD_RIGHT;
						}
					}

					if (nPosZ < m_nSizeZ - 1)
					{
						distance = m_aDistanceGrid[nGridIndex + 1];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) < distanceToTarget)
						{
							return EGridDir.EGD_UP;
						}
					}

					if (nPosZ > 0)
					{
						distance = m_aDistanceGrid[nGridIndex - 1];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) < distanceToTarget)
						{
							return EGridDir.EGD_DOWN;
						}
					}
				}
			}

			return EGridDir.EGD_NONE;
		}

		public EGridDir GetDirectionAway(Int32 nPosX, Int32 nPosZ, UInt32 nMaxDistance = 0)
		{
			Int32 nGridIndex = (Int32)(nPosX * m_nSizeZ + nPosZ);
			// Works like GetDirectionTowards but picks the first neighbour with a larger stored
			// distance. Unlike that method, it does not check the index bound.
			if ((m_aDistanceGrid[nGridIndex] & PATHFINDING_VISITED) != 0)
			{
				UInt32 distanceToTarget = m_aDistanceGrid[nGridIndex] & PATHFINDING_VALUE_MASK;

				if (nMaxDistance == 0 || distanceToTarget < nMaxDistance)
				{
					UInt32 distance;
					if (nPosX > 0)
					{
						distance = m_aDistanceGrid[nGridIndex - m_nSizeZ];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) > distanceToTarget)
						{
							return EGridDir.EGD_LEFT;
						}
					}

					if (nPosX < m_nSizeX - 1)
					{
						distance = m_aDistanceGrid[nGridIndex + m_nSizeZ];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) > distanceToTarget)
						{
							return EGridDir.EGD_RIGHT;
						}
					}

					if (nPosZ < m_nSizeZ - 1)
					{
						distance = m_aDistanceGrid[nGridIndex + 1];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) > distanceToTarget)
						{
							return EGridDir.EGD_UP;
						}
					}

					if (nPosZ > 0)
					{
						distance = m_aDistanceGrid[nGridIndex - 1];
						if ((distance & PATHFINDING_OBSTRUCTION) == 0 &&
							(distance & PATHFINDING_VALUE_MASK) > distanceToTarget)
						{
							return EGridDir.EGD_DOWN;
						}
					}
				}
			}

			return EGridDir.EGD_NONE;
		}

		/// <summary>
		/// The four high bits are flags and the low 28 bits hold the distance. Obstruction and
		/// visited each use one of the flag bits.
		/// </summary>
		const UInt32 PATHFINDING_OBSTRUCTION = 0x10000000;
		const UInt32 PATHFINDING_VISITED = 0x20000000;
		const UInt32 PATHFINDING_FLAG_MASK = 0xf0000000;
		const UInt32 PATHFINDING_VALUE_MASK = 0x0fffffff;

		protected UInt32 m_nSizeX;
		protected UInt32 m_nSizeZ;
		protected UInt32[] m_aDistanceGrid;
		protected Int32[] m_aActiveListX;
		protected Int32[] m_aActiveListZ;
		protected UInt32 m_nActiveListStart;
		protected UInt32 m_nActiveListCount;
		protected UInt32 m_nActiveListSize;
	}
}
