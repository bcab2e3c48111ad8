// Stand-in for the console SDK: the screen's frame buffer (960x544, like the console's display).
namespace Sce.PlayStation.Core.Graphics
{
	public class FrameBuffer
	{
		int m_nWidth;
		int m_nHeight;

		internal FrameBuffer(int nWidth, int nHeight)
		{
			m_nWidth = nWidth;
			m_nHeight = nHeight;
		}

		public int Width { get { return m_nWidth; } }
		public int Height { get { return m_nHeight; } }
		public float AspectRatio { get { return (float)m_nWidth / m_nHeight; } }
	}
}
