// Stand-in for the console SDK: a shader program; the stand-in renderer runs no shader.
using System;

namespace Sce.PlayStation.Core.Graphics
{
	public class ShaderProgram : IDisposable
	{
		protected ShaderProgram()
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
