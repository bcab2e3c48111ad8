/*
 * Scrolls a backdrop by cycling two randomly chosen tiles along X. Each CScrollingBackground takes
 * itself out of the render scene as it is built and registers with the manager singleton. Once all
 * tiles exist, Start puts tile A at the scroll offset and a different tile B directly on its −X
 * side. Update moves the tiles at 10 units per second and swaps in a new random tile once the
 * offset passes half of B's length. Tile positions come only from the manager, so the tile's own
 * Update does nothing.
 */
using Sce.PlayStation.Core;
using System;
using Galbenor;

namespace TelviLin
{
	public class SScrollingBackgroundData
	{
		public float fLength;
	}

	public class CScrollingBackground : CBackgroundProp
	{
		protected SScrollingBackgroundData m_pData;
		public CScrollingBackground m_pNextTile;

		public CScrollingBackground(Galbenor.SShape pShape, ref Matrix4 pmPos, CGridWorld pWorld, object pData) 
			: base(pShape, ref pmPos, pWorld)
		{
			// pData must be an SScrollingBackgroundData, or the cast throws.
			m_pData = (SScrollingBackgroundData)pData;
			m_pNextTile = null;

			// One step below the priority the base constructor set.
			m_pShape.GetShapeObject().nPriorityBase = (uint)Galbenor.ERenderPriorities.ERP_ENVIRONMENT - 1;
			// Takes the tile out of the scene the base constructor added it to; only the two
			// active tiles are put back.
			RemoveFromScene();
			CScrollingBackgroundManager.g_ScrollingBackgroundManager.AddTile(this);
		}

		public override EBackgroundPropType GetType()
		{
			return (EBackgroundPropType.EBPT_SCROLLING_BACKGROUND);
		}

		public override void Update(float fTimeDelta)
		{
			// Do nothing, pos set by background manager
		}

		/// <summary>
		/// Both methods check the node first, so calling either one twice has no further effect.
		/// </summary>
		public void RemoveFromScene()
		{
			if (m_pShapeSceneNode != null)
			{
				Galbenor.LlScene.LlRenderSceneRemove(m_pShapeSceneNode);
				m_pShapeSceneNode = null;
			}
		}

		public void AddToScene()
		{
			if (m_pShapeSceneNode == null)
			{
				m_pShapeSceneNode = Galbenor.LlScene.LlRenderSceneAddShape(m_pWorld.GetRenderScene(), 1, m_pShape.GetShapeObject());
			}
		}

		public void SetPosition(ref Matrix4 pmPos)
		{
			m_pShape.SetPosition(ref pmPos);
		}

		public float GetLength()
		{
			return m_pData.fLength;
		}
	}

	public class CScrollingBackgroundManager 
	{
		protected CScrollingBackground m_pTileList;
		protected uint m_nTileCount;
		protected CScrollingBackground m_pTileA;
		protected CScrollingBackground m_pTileB;
		protected uint m_nTileAIndex;
		protected uint m_nTileBIndex;
		protected float m_fScrollOffset;

		public CScrollingBackgroundManager()
		{
			Reset();
		}

		/// <summary>
		/// Forgets the tiles without taking them out of the scene.
		/// </summary>
		public void Reset()
		{
			m_pTileList = null;
			m_nTileCount = 0;
			m_pTileA = null;
			m_pTileB = null;
			m_nTileAIndex = 0;
			m_nTileBIndex = 0;
			m_fScrollOffset = 0.0f;
		}

		public void AddTile(CScrollingBackground pTile) 
		{
			// New tiles go on the head of the list, so index 0 is the last tile added.
			pTile.m_pNextTile = m_pTileList;
			m_pTileList = pTile;
			m_nTileCount++;
		}

		public void Start() 
		{
			// Needs at least two tiles, because B must differ from A; with fewer, nothing is
			// placed and Update does nothing.
			if (m_nTileCount > 1)
			{
				m_nTileAIndex = Galbenor.LlMath.Random() % m_nTileCount;
				m_pTileA = GetTile(m_nTileAIndex);
				m_pTileA.AddToScene();

				// Adding 1 plus a value in 0..n−2 and wrapping never lands back on A. Example:
				// with 4 tiles, A = 2 and a draw giving 1, B is (2 + 1 + 1) % 4 = 0.
				m_nTileBIndex = (m_nTileAIndex + 1 + Galbenor.LlMath.Random() % (m_nTileCount - 1)) % m_nTileCount;
				m_pTileB = GetTile(m_nTileBIndex);
				m_pTileB.AddToScene();

				UpdateTilePositions();
			}
		}

		public void Update(float fTimeDelta)
		{
			if (m_nTileCount > 1)
			{
				m_fScrollOffset += (fTimeDelta * 10.0f);
				// Example: B is 20 long and the offset reaches 10.5, which passes 10, so the
				// offset becomes −9.5. B, which sat at 10.5 − 20 = −9.5, becomes A at that same
				// place, so the swap causes no jump.
				if (m_fScrollOffset > m_pTileB.GetLength() * 0.5f)
				{
					// Swap to a different tile
					m_pTileA.RemoveFromScene();

					// Move the front tile to the back
					m_fScrollOffset -= m_pTileB.GetLength();
					m_pTileA = m_pTileB;
					m_nTileAIndex = m_nTileBIndex;

					// Pick a new tile to move to the front
					m_nTileBIndex = (m_nTileAIndex + 1 + Galbenor.LlMath.Random() % (m_nTileCount - 1)) % m_nTileCount;
					// The new B differs from the new A but may be the tile that was just removed.
					m_pTileB = GetTile(m_nTileBIndex);
					m_pTileB.AddToScene();
				}
				UpdateTilePositions();
			}
		}

		// Protected methods.
		protected CScrollingBackground GetTile(uint nIndex) 
		{
			// Walks the list from the head; an index past the end returns null.
			CScrollingBackground pTile = m_pTileList;
			uint i = 0;
			while (pTile != null && i < nIndex)
			{
				pTile = pTile.m_pNextTile;
				i++;
			}
			return pTile;
		}

		protected void UpdateTilePositions() 
		{
			Matrix4 mPos;
			Galbenor.LlMath.Matrix4SetIdentity(out mPos);
			// A sits at the scroll offset, and B is placed one B-length further along −X.
			float fPosX = m_fScrollOffset;
			Galbenor.LlMath.Matrix4SetTranslation(ref mPos, fPosX, 0.0f, 0.0f);
			m_pTileA.SetPosition(ref mPos);

			fPosX -= m_pTileB.GetLength();
			Galbenor.LlMath.Matrix4SetTranslation(ref mPos, fPosX, 0.0f, 0.0f);
			m_pTileB.SetPosition(ref mPos);
		}

		// Singleton
		public static CScrollingBackgroundManager g_ScrollingBackgroundManager = new CScrollingBackgroundManager();
	}
}
