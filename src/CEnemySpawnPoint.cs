/*
 * A spawn point type with no state of its own and only a parameterless constructor.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CEnemySpawnPoint
	{
		public CEnemySpawnPoint()
		{
		}
	}
}
