// Stand-in for the console SDK: a vertex buffer that keeps the vertices and indices handed to it.
using System;

namespace Sce.PlayStation.Core.Graphics
{
	/// <summary>
	/// Keeps the handed arrays by reference and draws nothing; the SDK's buffer copies its data for
	/// the GPU.
	/// </summary>
	public class VertexBuffer : IDisposable
	{
		int m_nVertexCount;
		int m_nIndexCount;
		VertexFormat[] m_aFormats;
		Array[] m_aStreams;
		ushort[] m_aIndices;

		public VertexBuffer(int vertexCount, int indexCount, params VertexFormat[] formats)
		{
			m_nVertexCount = vertexCount;
			m_nIndexCount = indexCount;
			m_aFormats = formats;
			m_aStreams = new Array[1];
		}

		public int VertexCount { get { return m_nVertexCount; } }

		public void SetVertices(int stream, Array vertices)
		{
			if (stream >= m_aStreams.Length)
				Array.Resize(ref m_aStreams, stream + 1);
			m_aStreams[stream] = vertices;
		}

		public void SetVertices(Array vertices)
		{
			SetVertices(0, vertices);
		}

		public void SetIndices(ushort[] indices)
		{
			m_aIndices = indices;
		}

		public void Dispose()
		{
			m_aStreams = null;
			m_aIndices = null;
		}
	}
}
