/*
 * Continues the PUZZLE_ series with ten level files, PUZZLE_011 to PUZZLE_020.
 */
using Sce.PlayStation.Core;

// <RES NAME="RES_Levels_07">
namespace TelviLin
{
	public class RES_Levels_07
	{
		/// <summary>
		/// The count 0x0A must stay equal to the ten names listed below.
		/// </summary>
		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew()
		{
			nLevelCount = 0x0000000A,
			apLevels = new string[]{
				"PUZZLE_011.LVL",
				"PUZZLE_012.LVL",
				"PUZZLE_013.LVL",
				"PUZZLE_014.LVL",
				"PUZZLE_015.LVL",
				"PUZZLE_016.LVL",
				"PUZZLE_017.LVL",
				"PUZZLE_018.LVL",
				"PUZZLE_019.LVL",
				"PUZZLE_020.LVL"
			}
		};
	}
}
// </RES>
