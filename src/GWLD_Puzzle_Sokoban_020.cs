/*
 * Holds the settings for one Sokoban grid world, built once by the static constructor on first
 * use. They set a background colour of RGB 0, 0, 128, lighting index 1 and the snow level style,
 * and the table ends with a NULL_PROPERTY entry that has no data.
 */
using System;

namespace TelviLin
{
	public class GWLD_Puzzle_Sokoban_020
	{
		public static SGridWorldResource resource;

		static GWLD_Puzzle_Sokoban_020()
		{
			SGridWorldResource new_res = new SGridWorldResource();

			// Create settings table
			new_res.apSettings = new SGridWorldSetting[4] {
				new SGridWorldSetting() {pData = new SGridWorldBackGroundColour() {anColourRGB = new UInt32[3] {0, 0, 128}}, nType = (uint)EGridWorldPropertyID.BACKGROUND_COLOUR},
				new SGridWorldSetting() {pData = new SGridWorldLightingSetting() {nLightingIndex = 1}, nType = (uint)EGridWorldPropertyID.LIGHTING_SETTING},
				new SGridWorldSetting() {pData = new SGridWorldLevelStyleSetting() {nStyle = (uint)EStyle.SNOW}, nType = (uint)EGridWorldPropertyID.LEVEL_STYLE},
				new SGridWorldSetting() {pData = null, nType = (uint)EGridWorldPropertyID.NULL_PROPERTY}
			};

			resource = new_res;
		}
	}
}
