/*
 * Groups levels PUZZLE_LEVEL_121 to 130 into one set of ten level file names.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_03">
namespace TelviLin
{
	public class RES_Levels_03
	{
		/// <summary>
		/// nLevelCount 0x0A equals the ten entries below. A mismatch would leave the count and the
		/// list disagreeing.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_LEVEL_121.LVL",
				"PUZZLE_LEVEL_122.LVL",
				"PUZZLE_LEVEL_123.LVL",
				"PUZZLE_LEVEL_124.LVL",
				"PUZZLE_LEVEL_125.LVL",
				"PUZZLE_LEVEL_126.LVL",
				"PUZZLE_LEVEL_127.LVL",
				"PUZZLE_LEVEL_128.LVL",
				"PUZZLE_LEVEL_129.LVL",
				"PUZZLE_LEVEL_130.LVL"
			}
		};
	}
}
// </RES>
