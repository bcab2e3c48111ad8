/*
 * Holds an array of arrow textures, which the constructor leaves null.
 */
using Galbenor;

namespace TelviLin
{
	public class STouchControlResources
	{
		public STexture[] apArrowTextures;

		public STouchControlResources()
		{
		}
	}
}
