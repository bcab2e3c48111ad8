/*
 * Lists ten Sokoban levels, PUZZLE_SOKOBAN_012 to 021. These follow straight on from
 * RES_Levels_09.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_10">
namespace TelviLin
{
	public class RES_Levels_10
	{
		/// <summary>
		/// nLevelCount 0x0A matches the ten names below, 012 through 021. Keep the count and the
		/// list the same length.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_SOKOBAN_012.LVL",
				"PUZZLE_SOKOBAN_013.LVL",
				"PUZZLE_SOKOBAN_014.LVL",
				"PUZZLE_SOKOBAN_015.LVL",
				"PUZZLE_SOKOBAN_016.LVL",
				"PUZZLE_SOKOBAN_017.LVL",
				"PUZZLE_SOKOBAN_018.LVL",
				"PUZZLE_SOKOBAN_019.LVL",
				"PUZZLE_SOKOBAN_020.LVL",
				"PUZZLE_SOKOBAN_021.LVL"
			}
		};
	}
}
// </RES>
