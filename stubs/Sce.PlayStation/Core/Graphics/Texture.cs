// Stand-in for the console SDK: textures. No image file is read, so a texture has no pixels and
// reports a size of 0x0.
using System;

namespace Sce.PlayStation.Core.Graphics
{
	public class Texture : IDisposable
	{
		internal int Width { get { return 0; } }
		internal int Height { get { return 0; } }

		public void Dispose()
		{
		}
	}

	public class Texture2D : Texture
	{
		internal string FileName;

		public Texture2D(string filename, bool mipmap)
		{
			FileName = filename;
		}
	}
}
