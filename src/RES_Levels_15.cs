/*
 * Holds a static level-set resource that names ten puzzle level files, numbered 241 through 250,
 * with nLevelCount matching the array length.
 */
namespace TelviLin
{
    public class RES_Levels_15
    {

		public static SLevelsSetResourceNew resource = new SLevelsSetResourceNew() 
		{
			nLevelCount = 10,
	        apLevels = new string[]  
	        {
				"PUZZLE_LEVEL_241.LVL", 
				"PUZZLE_LEVEL_242.LVL", 
				"PUZZLE_LEVEL_243.LVL", 
				"PUZZLE_LEVEL_244.LVL", 
				"PUZZLE_LEVEL_245.LVL", 
				"PUZZLE_LEVEL_246.LVL", 
				"PUZZLE_LEVEL_247.LVL", 
				"PUZZLE_LEVEL_248.LVL", 
				"PUZZLE_LEVEL_249.LVL", 
				"PUZZLE_LEVEL_250.LVL"
			}
		};
	
    }
}
