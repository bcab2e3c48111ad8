/*
 * Ends the PUZZLE_ series at 029 and fills the tenth slot with the first Sokoban level.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_08">
namespace TelviLin
{
	public class RES_Levels_08
	{
		/// <summary>
		/// Nine PUZZLE_ names plus PUZZLE_SOKOBAN_001 make ten, which matches nLevelCount 0x0A.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_021.LVL",
				"PUZZLE_022.LVL",
				"PUZZLE_023.LVL",
				"PUZZLE_024.LVL",
				"PUZZLE_025.LVL",
				"PUZZLE_026.LVL",
				"PUZZLE_027.LVL",
				"PUZZLE_028.LVL",
				"PUZZLE_029.LVL",
				"PUZZLE_SOKOBAN_001.LVL"
			}
		};
	}
}
// </RES>
