/*
 * Holds a colour packed into one uint, with red in the low byte, then green and blue, and alpha in
 * the top byte. It reads or replaces each channel by shifting and masking.
 */
namespace Galbenor
{
	public struct Colour
	{
		private uint m_nColour;

		// White and grey tints as the puzzle map multiplies them in (red, green, blue)
		public static readonly Sce.PlayStation.Core.Vector3 White = new Sce.PlayStation.Core.Vector3(1.0f, 1.0f, 1.0f);
		public static readonly Sce.PlayStation.Core.Vector3 Grey = new Sce.PlayStation.Core.Vector3(0.5f, 0.5f, 0.5f);
		
		public uint Raw()
		{
			return m_nColour;
		}
		
		public ushort RawAs5650()
		{
			return 0;
		}
		
		public ushort RawAs5551()
		{
			return 0;
		}
		
		public void SetRaw(uint nRawColour)
		{
			m_nColour = nRawColour;
		}
		
		public void SetRawARGB(uint nRawColour)
		{
		}
		
		public Colour(byte a, byte r, byte g, byte b)
		{
			// The channels never overlap, so addition here acts as a bitwise OR. For example,
			// alpha 255, red 255, green 192 and blue 0 pack to 0xFF00C0FF.
			m_nColour = ((uint)a << 24) + ((uint)b << 16) + ((uint)g << 8) + (uint)r;
		}

		public Colour(byte r, byte g, byte b)
		{
			// Alpha is fixed at 255, so new Colour(0, 0, 0) is opaque black.
			m_nColour = 0xff000000 + ((uint)b << 16) + ((uint)g << 8) + (uint)r;
		}
		
		public byte Red()
		{
			return (byte)(m_nColour & 0x000000FF);
		}
		
		public byte Green()
		{
			return (byte)((m_nColour >> 8) & 0x000000FF);
		}
		public byte Blue()
		{
			return (byte)((m_nColour >> 16) & 0x000000FF);
		}
		public byte Alpha()
		{
			return (byte)((m_nColour >> 24) & 0x000000FF);
		}

		public void SetRed(byte nValue)
		{

			// Each setter clears only its own byte with the mask before ORing in the new value,
			// which leaves the other three channels unchanged.
			m_nColour = (m_nColour & 0xFFFFFF00) | nValue;
		}
		public void SetGreen(byte nValue)
		{
            m_nColour = (m_nColour & 0xFFFF00FF) | ((uint)nValue << 8);
        }
		public void SetBlue(byte nValue)
		{
            m_nColour = (m_nColour & 0xFF00FFFF) | ((uint)nValue << 16);
        }
		public void SetAlpha(byte nValue)
		{
            m_nColour = (m_nColour & 0x00FFFFFF) | ((uint)nValue << 24);
        }
	}
}
