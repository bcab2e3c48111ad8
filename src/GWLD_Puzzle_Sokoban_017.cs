/*
 * Builds, once, a grid world's settings: a background colour of 0, 0 and 128, lighting index 1 and
 * the OUTSIDE_LEFT level style, then a closing entry of type 0 with no data.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
	public class GWLD_Puzzle_Sokoban_017
	{
		//! Grid world Resource Data.
		public static SGridWorldResource resource;

		//! Grid world Resource Data initialization.
		static GWLD_Puzzle_Sokoban_017()
		{
            SGridWorldResource gResource = new SGridWorldResource();
		    // Four slots, one per assignment below; an added setting needs a longer array.
		    gResource.apSettings = new SGridWorldSetting[4];
		SGridWorldSetting setting;

		gResource.apSettings[0] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.BACKGROUND_COLOUR;
		SGridWorldBackGroundColour localResource = new SGridWorldBackGroundColour();
		// The first two components are 0 and the third is 128.
		localResource.anColourRGB = new uint[3]
		    {
			    0,0,128,
		    };
		setting.pData = localResource;
		    gResource.apSettings[1] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LIGHTING_SETTINGS;
		setting.pData = new SGridWorldLightingSetting()
		{
			nLightingIndex = 1,
		};
		    gResource.apSettings[2] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LEVEL_STYLE;
		setting.pData = new SGridWorldLevelStyleSetting()
		{
			nStyle = (uint)SGridWorldLevelStyle.OUTSIDE_LEFT,
		};
		    gResource.apSettings[3] = setting = new SGridWorldSetting();
		setting.nType = 0;
		setting.pData = null;
		        // The public field is set only after the array is complete.
		        resource = gResource;
		}
	}
} // TelviLin
