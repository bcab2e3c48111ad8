using Sce.PlayStation.Core;


namespace TelviLin
{
	/// <summary>
	/// 
	///		"RES_Levels_13.cs" file (EditorExport V2.00) - add this to the
	///		project to implement the levels in LevelSet "RES_Levels_13"
	/// 
	/// </summary>
    public class RES_Levels_13
	{
		/// <summary>
		/// Assigned once by the static constructor below, and shared by every reader of this level
		/// set.
		/// </summary>
		public static SLevelsSetResourceNew resource;
		public RES_Levels_13()
		{
		}

		static RES_Levels_13()
		{
            // nLevelCount must stay equal to the number of names in apLevels, which is 10 here.
            // Adding or removing a file means updating both.
            resource = new SLevelsSetResourceNew
			{
			    // "RES_Levels_13" - Contains 10 levels
			    nLevelCount = (uint)10,
				apLevels = new string[]
				{
                    "PUZZLE_LEVEL_221.LVL", "PUZZLE_LEVEL_222.LVL", "PUZZLE_LEVEL_223.LVL", "PUZZLE_LEVEL_224.LVL", "PUZZLE_LEVEL_225.LVL",
						"PUZZLE_LEVEL_226.LVL", "PUZZLE_LEVEL_227.LVL", "PUZZLE_LEVEL_228.LVL", "PUZZLE_LEVEL_229.LVL", "PUZZLE_LEVEL_230.LVL"
				}
			};

			// The explicit return has no effect. Nothing follows the assignment.
			return;
		}



	} // class RES_Levels_13
} // namespace TelviLin
