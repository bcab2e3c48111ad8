// Stand-in for the console SDK: 2D labels, sprites, font maps and texture info.
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public enum ELabelJustify { TOP_LEFT, CENTRE, ALIGN_CENTER, LEFT_BASELINE }

	// A sprite's quad: T its corner's offset from the node's origin, S its size.
	public struct TRS
	{
		internal Vector2 T;
		public Vector2 S;
	}

	public class FontMap : IDisposable
	{
		internal Font Font;
		internal string CharSet;

		public FontMap(Font font, string charset, int fontMapWidth)
		{
			Font = font;
			CharSet = charset;
		}

		public void Dispose()
		{
		}
	}

	public class TextureInfo : IDisposable
	{
		Texture2D m_pTexture;

		public TextureInfo(Texture2D texture)
		{
			m_pTexture = texture;
		}

		public Vector2 TextureSizef { get { return new Vector2(m_pTexture.Width, m_pTexture.Height); } }

		public void Dispose()
		{
		}
	}

	public class Label : Node
	{
		internal FontMap FontMap;
		internal ELabelJustify Justification;

		public Label(string text, FontMap fontMap)
		{
			Text = text;
			FontMap = fontMap;
			Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
		}

		public string Text { get; set; }
		public Vector4 Color { get; set; }

		public void Justify(ELabelJustify justify)
		{
			Justification = justify;
		}
	}

	public class SpriteBase : Node
	{
		public TRS Quad;

		public SpriteBase()
		{
			Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
		}

		public Vector4 Color { get; set; }

		// Puts the quad's centre on the node's origin.
		public void CenterSprite()
		{
			Quad.T = new Vector2(-Quad.S.X * 0.5f, -Quad.S.Y * 0.5f);
		}
	}

	public class SpriteUV : SpriteBase
	{
		internal TextureInfo TextureInfo;

		public SpriteUV(TextureInfo textureInfo)
		{
			TextureInfo = textureInfo;
		}
	}
}
