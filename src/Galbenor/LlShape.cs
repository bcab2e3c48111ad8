/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace Galbenor
{
	public class LlShape
	{
		public LlShape() {}
	}
}
