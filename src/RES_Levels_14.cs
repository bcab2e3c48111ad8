/*
 * Holds a static level-set resource that names ten puzzle level files, numbered 231 through 240,
 * with nLevelCount matching the array length.
 */
namespace TelviLin
{
    public class RES_Levels_14
    {

		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew() 
		{
			nLevelCount = 10,
	        apLevels = new string[]  
	        {
				"PUZZLE_LEVEL_231.LVL", 
				"PUZZLE_LEVEL_232.LVL", 
				"PUZZLE_LEVEL_233.LVL", 
				"PUZZLE_LEVEL_234.LVL", 
				"PUZZLE_LEVEL_235.LVL", 
				"PUZZLE_LEVEL_236.LVL", 
				"PUZZLE_LEVEL_237.LVL", 
				"PUZZLE_LEVEL_238.LVL", 
				"PUZZLE_LEVEL_239.LVL", 
				"PUZZLE_LEVEL_240.LVL"
			}
		};
	
    }
}
