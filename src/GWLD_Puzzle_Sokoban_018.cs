/*
 * Builds, once, a grid world's settings: a zeroed background colour, lighting index 0 and the
 * OUTSIDE_RIGHT level style, followed by a closing entry of type 0 with null data.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	/// <summary>
	/// Grid world data class.
	/// Sample grid world.
	/// </summary>
	public class GWLD_Puzzle_Sokoban_018
	{
		//! Grid world Resource Data.
		public static SGridWorldResource resource;

		//! Grid world Resource Data initialization.
		static GWLD_Puzzle_Sokoban_018()
		{
            SGridWorldResource gResource = new SGridWorldResource();
		    // The four slots match the four assignments below; grow the array before adding
		    // another setting.
		    gResource.apSettings = new SGridWorldSetting[4];
		SGridWorldSetting setting;

		gResource.apSettings[0] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.BACKGROUND_COLOUR;
		SGridWorldBackGroundColour localResource = new SGridWorldBackGroundColour();
		// All three components start at 0.
		localResource.anColourRGB = new uint[3];
		setting.pData = localResource;
		    gResource.apSettings[1] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LIGHTING_SETTINGS;
		setting.pData = new SGridWorldLightingSetting()
		{
			nLightingIndex = 0,
		};
		    gResource.apSettings[2] = setting = new SGridWorldSetting();
		setting.nType = (uint)SGridWorldStyle.LEVEL_STYLE;
		setting.pData = new SGridWorldLevelStyleSetting()
		{
			nStyle = (uint)SGridWorldLevelStyle.OUTSIDE_RIGHT,
		};
		    gResource.apSettings[3] = setting = new SGridWorldSetting();
		setting.nType = 0;
		setting.pData = null;
		        // The resource is assigned last, after every slot is filled.
		        resource = gResource;
		}
	}
} // TelviLin
