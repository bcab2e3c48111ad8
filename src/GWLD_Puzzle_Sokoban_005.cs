/*
 * Builds, once, the settings of a grid world: a background colour, lighting index 1, the INSIDE
 * level style and water level 1, then a closing entry of type 0 with no data.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
	public class GWLD_Puzzle_Sokoban_005
	{
		//! Grid world Resource Data.
		public static SGridWorldResource resource;

		//! Grid world Resource Data initialization.
		static GWLD_Puzzle_Sokoban_005()
		{
            SGridWorldResource gResource = new SGridWorldResource();
		    // Five slots, one for each assignment below; adding a setting without enlarging the
		    // array throws IndexOutOfRangeException.
		    gResource.apSettings = new SGridWorldSetting[5];
		SGridWorldSetting setting;

		gResource.apSettings[0] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.BACKGROUND_COLOUR;
		SGridWorldBackGroundColour localResource = new SGridWorldBackGroundColour();
		// A fresh uint[3] holds three zeros, so every colour component is 0.
		localResource.anColourRGB = new uint[3];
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
			nStyle = (uint)SGridWorldLevelStyle.INSIDE,
		};
		    gResource.apSettings[3] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.WATER_LEVEL;
		setting.pData = new SGridWorldWaterLevelSetting()
		{
			nWaterLevel = 1,
		};
		    gResource.apSettings[4] = setting = new SGridWorldSetting();
		setting.nType = 0;
		setting.pData = null;
		        // The resource is published only after all five slots are filled; the static
		        // constructor runs once, before the class is first used.
		        resource = gResource;
		}
	}
} // TelviLin
