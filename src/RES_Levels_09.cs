/*
 * Lists ten Sokoban levels, PUZZLE_SOKOBAN_002 to 011. This follows on from the single Sokoban
 * entry in RES_Levels_08.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_09">
namespace TelviLin
{
	public class RES_Levels_09
	{
		/// <summary>
		/// The count 0x0A equals the ten Sokoban names. Number 001 lives in the previous set, so
		/// this list starts at 002.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_SOKOBAN_002.LVL",
				"PUZZLE_SOKOBAN_003.LVL",
				"PUZZLE_SOKOBAN_004.LVL",
				"PUZZLE_SOKOBAN_005.LVL",
				"PUZZLE_SOKOBAN_006.LVL",
				"PUZZLE_SOKOBAN_007.LVL",
				"PUZZLE_SOKOBAN_008.LVL",
				"PUZZLE_SOKOBAN_009.LVL",
				"PUZZLE_SOKOBAN_010.LVL",
				"PUZZLE_SOKOBAN_011.LVL"
			}
		};
	}
}
// </RES>
