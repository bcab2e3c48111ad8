// Stand-in for the console SDK: the UI toolkit's colours, fonts, images and event arguments.
using System;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.HighLevel.UI
{
	public struct UIColor
	{
		internal float R, G, B, A;

		public UIColor(float r, float g, float b, float a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}
	}

	public struct NinePatchMargin
	{
		internal int Left, Top, Right, Bottom;

		public NinePatchMargin(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}

	public class TextShadowSettings
	{
		public UIColor Color { get; set; }
		public float HorizontalOffset { get; set; }
		public float VerticalOffset { get; set; }
	}

	public class CustomButtonImageSettings
	{
		public ImageAsset BackgroundNormalImage { get; set; }
		public ImageAsset BackgroundPressedImage { get; set; }
		public ImageAsset BackgroundDisabledImage { get; set; }
		public NinePatchMargin BackgroundNinePatchMargin { get; set; }
	}

	// A font is only its description: nothing is drawn, so no font file is read.
	public class UIFont
	{
		internal string m_strFile;
		internal FontAlias m_eAlias;
		internal float m_fSize;
		internal FontStyle m_eStyle;

		public UIFont(FontAlias alias, float size, FontStyle style)
		{
			m_eAlias = alias;
			m_fSize = size;
			m_eStyle = style;
		}

		public UIFont(string filename, float size, FontStyle style)
		{
			m_strFile = filename;
			m_fSize = size;
			m_eStyle = style;
		}
	}

	// An image named by its path. Nothing is drawn, so the file is not read and the image is ready
	// at once, also when loading was asked to be asynchronous.
	public class ImageAsset : IDisposable
	{
		internal string m_strFilename;
		Texture2D m_pTexture;

		public ImageAsset(string filename)
			: this(filename, false)
		{
		}

		public ImageAsset(string filename, bool asynchronous)
		{
			m_strFilename = filename;
		}

		public bool Ready
		{
			get { return true; }
		}

		public Texture2D getTexture()
		{
			if (m_pTexture == null)
			{
				m_pTexture = new Texture2D(m_strFilename, false);
			}
			return m_pTexture;
		}

		public void UnloadFromCache()
		{
			m_pTexture = null;
		}

		public void Dispose()
		{
			m_pTexture = null;
		}
	}

	public class TouchEventArgs : EventArgs
	{
	}

	public class TapEventArgs : EventArgs
	{
	}

	public class SliderValueChangeEventArgs : EventArgs
	{
		internal SliderValueChangeEventArgs(float value)
		{
			Value = value;
		}

		public float Value { get; private set; }
	}
}
