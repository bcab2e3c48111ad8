/*
 * Builds, once, a grid world's settings with no background colour entry: lighting index 1 and the
 * OUTSIDE_LEFT level style, followed by a type-0 closing entry.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
	public class GWLD_Puzzle_Sokoban_010
	{
		//! Grid world Resource Data.
		public static SGridWorldResource resource;

		//! Grid world Resource Data initialization.
		static GWLD_Puzzle_Sokoban_010()
		{
            SGridWorldResource gResource = new SGridWorldResource();
		    // Three slots hold two settings and the closing entry; resize the array when adding a
		    // setting.
		    gResource.apSettings = new SGridWorldSetting[3];
		SGridWorldSetting setting;

		gResource.apSettings[0] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LIGHTING_SETTINGS;
		setting.pData = new SGridWorldLightingSetting()
		{
			nLightingIndex = 1,
		};
		    gResource.apSettings[1] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LEVEL_STYLE;
		setting.pData = new SGridWorldLevelStyleSetting()
		{
			nStyle = (uint)SGridWorldLevelStyle.OUTSIDE_LEFT,
		};
		    // Type 0 with null data is the closing entry that each grid world here ends with.
		    gResource.apSettings[2] = setting = new SGridWorldSetting();
		setting.nType = 0;
		setting.pData = null;
		        resource = gResource;
		}
	}
} // TelviLin
