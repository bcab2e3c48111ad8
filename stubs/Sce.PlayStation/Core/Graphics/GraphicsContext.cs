// Stand-in for the console SDK: a graphics context that keeps its state and draws nothing.
using System;
using System.Diagnostics;
using System.Threading;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Core.Graphics
{
	public class GraphicsContext : IDisposable
	{
		// One pacer for the process, like the console's one display: swap n (0 = the first swap)
		// is due at n/60 s after the first swap.
		static Stopwatch s_pPacer;
		static long s_nSwaps;

		FrameBuffer m_pScreen = new FrameBuffer(960, 544);
		ImageRect m_sViewport = new ImageRect(0, 0, 960, 544);
		DepthFunc m_sDepthFunc = new DepthFunc { Mode = DepthFuncMode.Less, WriteMask = true };
		ShaderProgram m_pProgram;
		Texture[] m_apTextures = new Texture[8];
		VertexBuffer[] m_apVertexBuffers = new VertexBuffer[4];

		public GraphicsContext()
		{
		}

		public FrameBuffer Screen { get { return m_pScreen; } }

		public void SetClearColor(float r, float g, float b, float a) { }
		public void Clear() { }
		public void SetPolygonOffset(float factor, float units) { }
		public void Enable(EnableMode mode) { }
		public void Disable(EnableMode mode) { }
		public void SetBlendFunc(BlendFuncMode mode, BlendFuncFactor src, BlendFuncFactor dst) { }
		public void SetCullFace(CullFaceMode mode, CullFaceDirection dir) { }

		public void SetViewport(int x, int y, int w, int h) { m_sViewport = new ImageRect(x, y, w, h); }
		public ImageRect GetViewport() { return m_sViewport; }

		public void SetDepthFunc(DepthFuncMode mode, bool writeMask) { m_sDepthFunc = new DepthFunc { Mode = mode, WriteMask = writeMask }; }
		public void SetDepthFunc(DepthFunc func) { m_sDepthFunc = func; }
		public DepthFunc GetDepthFunc() { return m_sDepthFunc; }

		public void SetShaderProgram(ShaderProgram program) { m_pProgram = program; }
		public void SetTexture(int index, Texture texture) { m_apTextures[index] = texture; }
		public void SetVertexBuffer(int index, VertexBuffer buffer) { m_apVertexBuffers[index] = buffer; }

		public void DrawArrays(DrawMode mode, int first, int count) { }

		// Waits for the next 1/60 s tick; a late frame does not wait. Then the next frame of the
		// input script begins.
		public void SwapBuffers()
		{
			if (s_pPacer == null)
			{
				s_pPacer = Stopwatch.StartNew();
			}
			else
			{
				s_nSwaps++;
				long nDue = s_nSwaps * Stopwatch.Frequency / 60;
				long nWait = nDue - s_pPacer.ElapsedTicks;
				if (nWait > 0)
					Thread.Sleep(TimeSpan.FromTicks(nWait * TimeSpan.TicksPerSecond / Stopwatch.Frequency));
			}
			InputScript.NextFrame();
		}

		public void Dispose()
		{
		}
	}
}
