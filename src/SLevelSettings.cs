using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin
{
	// Structure describing the level settings for a specific level
	public class SLevelSettings
	{
		public int		nTime;

		public SLevelSettings( int time )
		{
			nTime = time;
		}
	};
}
