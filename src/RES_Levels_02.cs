/*
 * Groups levels PUZZLE_LEVEL_111 to 120 into one set of ten level file names.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_02">
namespace TelviLin
{
	public class RES_Levels_02
	{
		/// <summary>
		/// The count 0x0A must track the length of apLevels. Here it is ten, from 111 up to 120.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_LEVEL_111.LVL",
				"PUZZLE_LEVEL_112.LVL",
				"PUZZLE_LEVEL_113.LVL",
				"PUZZLE_LEVEL_114.LVL",
				"PUZZLE_LEVEL_115.LVL",
				"PUZZLE_LEVEL_116.LVL",
				"PUZZLE_LEVEL_117.LVL",
				"PUZZLE_LEVEL_118.LVL",
				"PUZZLE_LEVEL_119.LVL",
				"PUZZLE_LEVEL_120.LVL"
			}
		};
	}
}
// </RES>
