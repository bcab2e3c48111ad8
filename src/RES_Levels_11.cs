/*
 * Lists the ten level files of this set, PUZZLE_LEVEL_201.LVL through PUZZLE_LEVEL_210.LVL, in
 * order. nLevelCount 10 is stated separately and must change whenever an entry is added or
 * removed.
 */
namespace TelviLin
{
	public class RES_Levels_11
	{
		public static SLevelsSetResourceNew resource;

		static RES_Levels_11()
		{
			resource = new SLevelsSetResourceNew()
			{
				nLevelCount = (uint) 10,
				apLevels = new string[]
				{
					"PUZZLE_LEVEL_201.LVL",
					"PUZZLE_LEVEL_202.LVL",
					"PUZZLE_LEVEL_203.LVL",
					"PUZZLE_LEVEL_204.LVL",
					"PUZZLE_LEVEL_205.LVL",
					"PUZZLE_LEVEL_206.LVL",
					"PUZZLE_LEVEL_207.LVL",
					"PUZZLE_LEVEL_208.LVL",
					"PUZZLE_LEVEL_209.LVL",
					"PUZZLE_LEVEL_210.LVL",
				},
			};
		}
	}
}
