/*
 * Groups levels PUZZLE_LEVEL_141 to 150 into one set of ten level file names.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_05">
namespace TelviLin
{
	public class RES_Levels_05
	{
		/// <summary>
		/// Levels 143 to 150 here share numbers with the GWLD_Puzzle_Level resources. The count
		/// 0x0A matches the ten names.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_LEVEL_141.LVL",
				"PUZZLE_LEVEL_142.LVL",
				"PUZZLE_LEVEL_143.LVL",
				"PUZZLE_LEVEL_144.LVL",
				"PUZZLE_LEVEL_145.LVL",
				"PUZZLE_LEVEL_146.LVL",
				"PUZZLE_LEVEL_147.LVL",
				"PUZZLE_LEVEL_148.LVL",
				"PUZZLE_LEVEL_149.LVL",
				"PUZZLE_LEVEL_150.LVL"
			}
		};
	}
}
// </RES>
