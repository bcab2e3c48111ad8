/*
 * Places a rectangular footprint of flag cells onto world grid squares, relative to an origin, at
 * a grid position and a rotation snapped to quarter turns. The constructor buckets the rotation
 * once. GetSquareInfo turns a linear cell index into a world square and returns that cell's flags,
 * so callers loop from 0 to GetNumberOfSquares.
 */
using System;
using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class SGridFootprintData
	{
		public int nSizeX;
		public int nSizeZ;
		public int nOriginX;
		public int nOriginZ;
		public UInt32[] anGrid;
	}

	public class CGridFootprint
	{
		public CGridFootprint(SGridFootprintData pData, int nGridPosX, int nGridPosZ, float fRotationY)
		{
			m_pData = pData;
			m_nPosX = nGridPosX;
			m_nPosZ = nGridPosZ;

			// The angle is bucketed to the nearest quarter turn. For example, 1.0 rad lies between
			// PI/4 (about 0.785) and 3PI/4 (about 2.356), so it becomes 90. Angles above 7PI/4
			// wrap back to 0.
			fRotationY = LlMath.RestrictToIntervalFloat(fRotationY, 0.0f, 2.0f * LlMath.PI);

			if (fRotationY > 3.5f * LlMath.PI / 2.0f)
			{
				m_nRotation = 0; // 0 degrees
			}
			else if (fRotationY > 2.5f * LlMath.PI / 2.0f)
			{
				m_nRotation = 270;
			}
			else if (fRotationY > 1.5f * LlMath.PI / 2.0f)
			{
				m_nRotation = 180;
			}
			else if (fRotationY > 0.5f * LlMath.PI / 2.0f)
			{
				m_nRotation = 90;
			}
			else
			{
				m_nRotation = 0;
			}
		}

		public UInt32 GetNumberOfSquares()
		{
			return (UInt32)(m_pData.nSizeX * m_pData.nSizeZ);
		}

		public UInt32 GetSquareInfo(out int pnGridPosXOut, out int pnGridPosZOut, UInt32 nIndex)
		{
			// Cells are stored in rows along X. With nSizeX 3, index 7 gives z = 2 and x = 1.
			int nIndexZ = (int)nIndex / m_pData.nSizeX;
			int nIndexX = (int)nIndex - nIndexZ * m_pData.nSizeX;
			UInt32 nSquareFlags = GetData(nIndexX, nIndexZ);

			nIndexX -= m_pData.nOriginX;
			nIndexZ -= m_pData.nOriginZ;

			int nTemp;
			// Rotation is applied after subtracting the origin, so the footprint turns around its
			// origin cell. For example, at 270 the offset (1, 0) becomes (0, 1).
			switch (m_nRotation)
			{
			case 270:
				{
					nTemp = nIndexX;
					nIndexX = -nIndexZ;
					nIndexZ = nTemp;
				}
				break;
			case 180:
				{
					nIndexX = -nIndexX;
					nIndexZ = -nIndexZ;
				}
				break;
			case 90:
				{
					nTemp = nIndexX;
					nIndexX = nIndexZ;
					nIndexZ = -nTemp;
				}
				break;
			case 0:
			default:
				break;
			}

			nIndexX += m_nPosX;
			nIndexZ += m_nPosZ;

			pnGridPosXOut = nIndexX;
			pnGridPosZOut = nIndexZ;

			return nSquareFlags;
		}

		protected UInt32 GetData(int nPosX, int nPosZ)
		{
			int nIndex = nPosX + nPosZ * m_pData.nSizeX;
			return m_pData.anGrid[nIndex];
		}

		// Position
		protected SGridFootprintData m_pData;
		protected int m_nPosX;
		protected int m_nPosZ;
		protected int m_nRotation;
	}
}
