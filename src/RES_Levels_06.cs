/*
 * Starts the PUZZLE_ series: ten level files, PUZZLE_001 to PUZZLE_010.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_06">
namespace TelviLin
{
	public class RES_Levels_06
	{
		/// <summary>
		/// nLevelCount 0x0A, which is 10, equals the number of names in apLevels.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_001.LVL",
				"PUZZLE_002.LVL",
				"PUZZLE_003.LVL",
				"PUZZLE_004.LVL",
				"PUZZLE_005.LVL",
				"PUZZLE_006.LVL",
				"PUZZLE_007.LVL",
				"PUZZLE_008.LVL",
				"PUZZLE_009.LVL",
				"PUZZLE_010.LVL"
			}
		};
	}
}
// </RES>
