/*
 * Groups levels PUZZLE_LEVEL_101 to 110 into one set of ten level file names.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_01">
namespace TelviLin
{
	public class RES_Levels_01
	{
		/// <summary>
		/// nLevelCount 0x0A, which is 10, matches the ten names in apLevels. Change both together
		/// when adding or removing a file.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_LEVEL_101.LVL",
				"PUZZLE_LEVEL_102.LVL",
				"PUZZLE_LEVEL_103.LVL",
				"PUZZLE_LEVEL_104.LVL",
				"PUZZLE_LEVEL_105.LVL",
				"PUZZLE_LEVEL_106.LVL",
				"PUZZLE_LEVEL_107.LVL",
				"PUZZLE_LEVEL_108.LVL",
				"PUZZLE_LEVEL_109.LVL",
				"PUZZLE_LEVEL_110.LVL"
			}
		};
	}
}
// </RES>
