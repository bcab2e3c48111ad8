/*
 * Builds, once on first use, a settings table for another Sokoban grid world that sets only the
 * snow level style and ends with a NULL_PROPERTY entry.
 */
namespace TelviLin
{
	public class GWLD_Puzzle_Sokoban_021
	{
		public static SGridWorldResource resource;

		static GWLD_Puzzle_Sokoban_021()
		{
			SGridWorldResource new_res = new SGridWorldResource();

			// Create settings table
			new_res.apSettings = new SGridWorldSetting[2] {
				new SGridWorldSetting() {pData = new SGridWorldLevelStyleSetting() {nStyle = (uint)EStyle.SNOW}, nType = (uint)EGridWorldPropertyID.LEVEL_STYLE},
				new SGridWorldSetting() {pData = null, nType = (uint)EGridWorldPropertyID.NULL_PROPERTY}
			};

			resource = new_res;
		}
	}
}
