// Stand-in for the console SDK: imaging types (fonts load no file).
using System;

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontAlias { System }

	public enum FontStyle { Regular, Bold }

	public struct ImageRect
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public ImageRect(int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}
	}

	public class Font : IDisposable
	{
		internal string FileName;
		internal int Size;
		internal FontStyle Style;

		/// <summary>
		/// Reads no font file, unlike the SDK's Font, which loads the named font.
		/// </summary>
		public Font(string filename, int size, FontStyle style)
		{
			FileName = filename;
			Size = size;
			Style = style;
		}

		public void Dispose()
		{
		}
	}
}
