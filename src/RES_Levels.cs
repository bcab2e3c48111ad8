/*
 * Assembles the levels resource from puzzle-mode and style configuration; story and survivor modes
 * stay null.
 */
namespace TelviLin
{
	public class RES_Levels
	{
		public static SLevelsResource resource;

		static RES_Levels()
		{
			resource = new SLevelsResource()
			{
				pStoryMode = null,
				pPuzzleMode = CFG_PuzzleMode.resource,
				pSurvivorMode = null,
				pStyles = CFG_LevelStyles.resource,
			};
		}
	}
}
