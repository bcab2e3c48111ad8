/*
 * Maps grid depth to a layer priority, higher Z giving lower values: Z 5 gives 100 + 15 * 2 = 130.
 */
namespace Galbenor
{
	public class CRenderPriorities
	{
		public static uint ParticleLayerPriority(uint nGridZ)
		{
			return 100 + (20 - nGridZ) * 2;
		}
		
		public static uint IceBlockLayerPriority(uint nGridZ)
		{
			return 100 + (20 - nGridZ) * 2;
		}
	}
}
