/*
 * Defines SFrustum, a frustum stored as six SPlane slots.
 */
namespace Galbenor
{
	public class SFrustum
	{
	public
		SPlane[]			sPlane = new SPlane[6];
	}
}
