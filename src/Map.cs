/*
 * Draws a small tile map of a puzzle level as 2D blits. SetMapData sizes a grid to the bounding
 * box of the level's shape instances plus a one-tile border, and stores a tile type per cell from
 * each shape's hash. It also fixes the tile size from the maximum size given at construction.
 * SetPosition places the map on screen, and Render then draws every cell row by row. Each cell's
 * texture depends on the map style and tile type, and some tiles are greyed when the map is
 * locked.
 */
using System;
using Galbenor;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace TelviLin
{
	public class SPuzzleMapShapeEntry
	{
		public uint nShapeHash;
		public STexture pTileTexture;
	};
	
	public class SPuzzleMapResources
	{
		public STexture[] apFloorTextures;
		public SPuzzleMapShapeEntry[] aShapeEntries;
	};
	
	public class SLevelMapShapeInstance
	{
		public uint nShapeHash;
		public int nPosX;
		public int nPosZ;
	};
	
	public class SLevelMapData
	{
		public uint nShapeCount;
		public SLevelMapShapeInstance[] apShapeInstances;
	};
	
	public class CPuzzleMap
	{
		// Parameters...
		protected SPuzzleMapResources m_pResources;
		protected SMaterial[] m_apFloorMaterials;
		protected SMaterial[][] m_apTileMaterials;
		protected uint m_nNumberOfTileTypes;
		
		protected int m_nMapSizeX;
		protected int m_nMapSizeZ;
		protected int m_nMapOriginX;
		protected int m_nMapOriginZ;
		protected uint[] m_anMapTiles;
		protected float m_fTileSize;
		
		protected Vector2 m_vScreenPos;
		protected Vector2 m_vMaxSize;
		
		protected uint m_nMapStyle;
		protected bool m_bLocked;
		
		// Constructor...
		private CPuzzleMap(SPuzzleMapResources pResources, ref Vector2 pvMaxSize)
		{
			m_pResources = pResources;
			m_apFloorMaterials = new SMaterial[pResources.apFloorTextures.Length];
			for (uint i = 0; i < pResources.apFloorTextures.Length; ++i)
			{
				LlMaterial.SetFrom2DTexture(out m_apFloorMaterials[i], pResources.apFloorTextures[i]);
			}
			// With F floor textures and S shape entries, rows 0 to F-1 of the tile table get F+S
			// columns. Row 0 holds texture 0 in column 0, texture 0 tinted white in columns 1 to
			// F-1, and floor material 0 after that. Each later row i holds floor material 0 in its
			// first F columns and floor material i after that. Rows F and above stay null.
			m_nNumberOfTileTypes = (uint)(pResources.apFloorTextures.Length + pResources.aShapeEntries.Length);			
			m_apTileMaterials = new SMaterial[m_nNumberOfTileTypes][];
			for (uint i = 0; i < pResources.apFloorTextures.Length; ++i)
			{
				m_apTileMaterials[i] = new SMaterial[m_apTileMaterials.Length];
				LlMaterial.SetFrom2DTexture(out m_apTileMaterials[i][0], pResources.apFloorTextures[i]);
				for (uint j = 1; j < m_nNumberOfTileTypes; ++j)
				{
					bool bCompleted = (i == 0);
					LlMaterial.GetFrom2DTexture(out m_apTileMaterials[i][j], pResources.apFloorTextures[i], bCompleted?Colour.White:Colour.Grey);
				}			
			}
			for (uint j = (uint)pResources.apFloorTextures.Length; j < m_nNumberOfTileTypes; ++j)
			{
				m_apTileMaterials[0][j] = m_apFloorMaterials[0];
			}
			for (uint i = 1; i < pResources.apFloorTextures.Length; ++i)
			{
				for (uint j = 0; j < pResources.apFloorTextures.Length; ++j)
				{
					m_apTileMaterials[i][j] = m_apFloorMaterials[0];
				}
				for (uint j = (uint)pResources.apFloorTextures.Length; j < m_nNumberOfTileTypes; ++j)
				{
					m_apTileMaterials[i][j] = m_apFloorMaterials[i];
				}
			}
			m_vMaxSize = pvMaxSize;
			m_nMapStyle = 0;
			m_bLocked = true;
		}
		
		~CPuzzleMap()
		{	
		}
		
		// Map state...
		public void SetMapData(SLevelMapData pMapData, uint nStyle, bool bLocked)
		{
			m_nMapStyle = nStyle;
			m_bLocked = bLocked;
			
			// The bounds stay 0 for null or empty data, which gives a single 1x1 cell at origin
			// 0,0.
			int nMinX = 0;
			int nMaxX = 0;
			int nMinZ = 0;
			int nMaxZ = 0;
			
			// Size the map...
			if (pMapData != null)
			{
				if (pMapData.nShapeCount > 0)
				{
					SLevelMapShapeInstance pInstance = pMapData.apShapeInstances[0];
					nMinX = nMaxX = pInstance.nPosX;
					nMinZ = nMaxZ = pInstance.nPosZ;
					for (uint i = 1; i < pMapData.nShapeCount; ++i)
					{
						pInstance = pMapData.apShapeInstances[i];
						if (pInstance.nPosX < nMinX) nMinX = pInstance.nPosX;
						if (pInstance.nPosX > nMaxX) nMaxX = pInstance.nPosX;
						if (pInstance.nPosZ < nMinZ) nMinZ = pInstance.nPosZ;
						if (pInstance.nPosZ > nMaxZ) nMaxZ = pInstance.nPosZ;
					}
					// Widens the bounds by one tile on every side; for example, shapes with X from
					// 2 to 5 give origin 1 and width 6.
					--nMinX;
					--nMinZ;
					++nMaxX;
					++nMaxZ;
				}
			}
			
			// Setup map properties...
			m_nMapSizeX = nMaxX - nMinX + 1;
			m_nMapSizeZ = nMaxZ - nMinZ + 1;
			m_nMapOriginX = nMinX;
			m_nMapOriginZ = nMinZ;
			m_anMapTiles = new uint[m_nMapSizeX * m_nMapSizeZ];

			for (int i = 0; i < m_anMapTiles.Length; ++i)
			{
				m_anMapTiles[i] = 0;
			}
			
			if (pMapData != null)
			{
				// Duplicate the information in the shape array...
				for (uint i = 0; i < pMapData.nShapeCount; ++i)
				{
					SLevelMapShapeInstance pInstance = pMapData.apShapeInstances[i];
					int nOffsetX = pInstance.nPosX - m_nMapOriginX;
					int nOffsetZ = pInstance.nPosZ - m_nMapOriginZ;
					
					// Cells are indexed row by row relative to the origin; when two shapes share a
					// cell, the later shape's tile type remains.
					m_anMapTiles[nOffsetZ * m_nMapSizeX + nOffsetX] = GetShapeTileType(pInstance);
				}
			}
			
			// Work out the positions of the tiles.
			m_fTileSize = Math.Min(m_vMaxSize.X, m_vMaxSize.Y) / 13.0f;
			
		}
		
		public void SetPosition(float fPosX, float fPosY)
		{
			m_vScreenPos.X = fPosX;
			m_vScreenPos.Y = fPosY;
		}
		
		/// <summary>
		/// Cells times tile size, where the tile size is the smaller maximum dimension divided by
		/// 13. For example, 390 by 260 gives 20 per tile, so 6 cells are 120 wide.
		/// </summary>
		public float GetWidth()
		{
			return (float)m_nMapSizeX * m_fTileSize;
		}
		
		public float GetHeight()
		{
			return (float)m_nMapSizeZ * m_fTileSize;
		}
		
		// Rendering...
		public void Render(SRenderBlit2DBuffer p2DTriBuffer, float fAlpha)
		{
			// Z rows map to screen Y, so rows with higher Z are drawn further down.
			for (int nPosZ = 0; nPosZ < m_nMapSizeZ; ++nPosZ)
			{
				for (int nPosX = 0; nPosX < m_nMapSizeX; ++nPosX)
				{
					uint nTile = m_anMapTiles[nPosZ * m_nMapSizeX + nPosX];
					RenderTile(nPosX, nPosZ, nTile, p2DTriBuffer, fAlpha);
				}
			}
		}
		
		protected void RenderTile(int nPosX, int nPosZ, uint nTile, SRenderBlit2DBuffer p2DTriBuffer, float fAlpha)
		{
			SRenderBlit2DState sBlit = new SRenderBlit2DState();
			sBlit.vScreenPos.X = m_vScreenPos.X + (float)nPosX * m_fTileSize;
			sBlit.vScreenPos.Y = m_vScreenPos.Y + (float)nPosZ * m_fTileSize;
			sBlit.vScreenSize = new Vector2(m_fTileSize, m_fTileSize);
			// Types 1 and 2 and anything above 7 are greyed when the map is locked; 0 and 3 to 7
			// stay white.
			if (((nTile != 0) && (nTile < 3)) || (nTile > 7))
			{
				sBlit.cColour = new Vector4(m_bLocked?Colour.Grey:Colour.White, fAlpha);		// Locked!!!
			}
			else
			{
				sBlit.cColour = new Vector4(Colour.White, fAlpha);
			}
			// Each style spans 8 texture indices. Below the floor texture count the floor texture
			// is used; otherwise the shape entry at the index minus that count is used. With 16
			// floor textures, style 1 tile 2 gives floor texture 10, and style 2 tile 6 gives
			// shape entry 6. The index must stay below the two counts combined.
			uint nColourIndex = (m_nMapStyle * 8) + nTile;
			STexture pTexture = (nColourIndex < m_pResources.apFloorTextures.Length) ? m_pResources.apFloorTextures[nColourIndex] : m_pResources.aShapeEntries[nColourIndex - m_pResources.apFloorTextures.Length].pTileTexture;
			LlRender.BlitBuffer2DDraw(p2DTriBuffer, sBlit, pTexture);
		}
		
		// Utils...
		protected uint GetShapeTileType(SLevelMapShapeInstance pInstance)
		{
			// Unknown hashes map to 0 here, whereas the hash-only overload maps them to 1.
			if (pInstance.nShapeHash == (uint)"PUZZLEMAP_FLOOR".GetHashCode()) return 0;
			if (pInstance.nShapeHash == (uint)"PUZZLEMAP_FLOOR_CRACKED".GetHashCode()) return 1;
			if (pInstance.nShapeHash == (uint)"PUZZLEMAP_FLOOR_HOLE".GetHashCode()) return 2;
			if (pInstance.nShapeHash == (uint)"PUZZLEMAP_BOMB".GetHashCode()) return 6;
			if (pInstance.nShapeHash == (uint)"PUZZLEMAP_ENERGY".GetHashCode()) return 7;
			return 0;
		}
		
		// Utils...
		protected SLevelMapShapeInstance FindShapeInstance(uint nShapeHash, SLevelMapData pMapData)
		{
			// Find the shape instance...
			for (uint i = 0; i < pMapData.nShapeCount; ++i)
			{
				// Returns the first matching instance, or null when none matches.
				if (pMapData.apShapeInstances[i].nShapeHash == nShapeHash) return pMapData.apShapeInstances[i];
			}
			return null;
		}
		
		protected uint GetShapeTileType(uint nShapeHash)
		{
			if (nShapeHash == (uint)"PUZZLEMAP_FLOOR".GetHashCode()) return 0;
			if (nShapeHash == (uint)"PUZZLEMAP_FLOOR_CRACKED".GetHashCode()) return 1;
			if (nShapeHash == (uint)"PUZZLEMAP_FLOOR_HOLE".GetHashCode()) return 2;
			if (nShapeHash == (uint)"PUZZLEMAP_BOMB".GetHashCode()) return 6;
			if (nShapeHash == (uint)"PUZZLEMAP_ENERGY".GetHashCode()) return 7;
			return 1;
		}
	};
	
}
