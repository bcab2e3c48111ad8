/*
 * Groups levels PUZZLE_LEVEL_131 to 140 into one set of ten level file names.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_04">
namespace TelviLin
{
	public class RES_Levels_04
	{
		/// <summary>
		/// The ten names run in numeric order from 131 to 140, and the count 0x0A matches them.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_LEVEL_131.LVL",
				"PUZZLE_LEVEL_132.LVL",
				"PUZZLE_LEVEL_133.LVL",
				"PUZZLE_LEVEL_134.LVL",
				"PUZZLE_LEVEL_135.LVL",
				"PUZZLE_LEVEL_136.LVL",
				"PUZZLE_LEVEL_137.LVL",
				"PUZZLE_LEVEL_138.LVL",
				"PUZZLE_LEVEL_139.LVL",
				"PUZZLE_LEVEL_140.LVL"
			}
		};
	}
}
// </RES>
