/*
 * Declares a class with no state and an empty constructor.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CTouchPageSwipe
	{
		public CTouchPageSwipe ()
		{
		}
	}
}
