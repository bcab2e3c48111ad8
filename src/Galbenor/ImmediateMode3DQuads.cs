using System;
using Sce.PlayStation.Core.Graphics;

namespace Galbenor
{
	/// <summary>
	/// Draws batches of 3D quads: the vertices of the quads added between ImmBeginQuads and
	/// ImmEndQuads go to one vertex buffer and are drawn with one call, two triangles a quad.
	/// T is the vertex struct, laid out as the vertex formats given.
	/// </summary>
	public class ImmediateMode3DQuads<T> where T : struct
	{
		protected GraphicsContext	m_pContext;
		protected VertexBuffer		m_pVertexBuffer;
		protected T[]				m_aVertices;
		protected uint				m_nQuadCount;

		public ImmediateMode3DQuads(GraphicsContext pContext, int nMaxQuads, params VertexFormat[] aFormats)
		{
			m_pContext = pContext;
			m_aVertices = new T[nMaxQuads * 4];
			m_pVertexBuffer = new VertexBuffer(nMaxQuads * 4, nMaxQuads * 6, aFormats);

			// Quad vertices come top left, top right, bottom left, bottom right: triangles 0,2,1
			// and 1,2,3 keep the same winding.
			ushort[] aIndices = new ushort[nMaxQuads * 6];
			for (int i = 0; i < nMaxQuads; i++)
			{
				aIndices[i * 6 + 0] = (ushort)(i * 4 + 0);
				aIndices[i * 6 + 1] = (ushort)(i * 4 + 2);
				aIndices[i * 6 + 2] = (ushort)(i * 4 + 1);
				aIndices[i * 6 + 3] = (ushort)(i * 4 + 1);
				aIndices[i * 6 + 4] = (ushort)(i * 4 + 2);
				aIndices[i * 6 + 5] = (ushort)(i * 4 + 3);
			}
			m_pVertexBuffer.SetIndices(aIndices);
		}

		// = ImmBeginQuads ==========================
		// starts a batch of up to nQuads quads (never
		// more than the buffer's maximum)
		// --------------------------------------------------
		public void ImmBeginQuads(uint nQuads)
		{
			m_nQuadCount = 0;
		}

		// = ImmAddQuad =============================
		// adds one quad: its 4 vertices
		// --------------------------------------------------
		public void ImmAddQuad(T[] aQuad)
		{
			Array.Copy(aQuad, 0, m_aVertices, m_nQuadCount * 4, 4);
			m_nQuadCount++;
		}

		// = ImmEndQuads ============================
		// draws the quads added since ImmBeginQuads
		// --------------------------------------------------
		public void ImmEndQuads()
		{
			if (m_nQuadCount == 0)
				return;

			m_pVertexBuffer.SetVertices(m_aVertices);
			m_pContext.SetVertexBuffer(0, m_pVertexBuffer);
			m_pContext.DrawArrays(DrawMode.Triangles, 0, (int)m_nQuadCount * 6);
		}
	}
}
