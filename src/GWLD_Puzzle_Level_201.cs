/*
 * Builds, once in the static constructor, the settings list for this puzzle level: a dark blue
 * background (RGB 0, 0, 128), lighting index 1, level style 0, and then an END entry with null
 * pData. Each entry pairs a payload object with nType, which is the EType value cast to uint. All
 * of these values match level 202's.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_201
	{
		public static SGridWorldResource resource;

		static GWLD_Puzzle_Level_201()
		{
			resource = new SGridWorldResource();
			resource.apSettings = new SGridWorldSetting[]
			{
				new SGridWorldSetting()
				{
					pData = new SGridWorldBackGroundColour()
					{
						anColourRGB = new uint[]
						{
							0,
							0,
							128,
						}
					},
					nType = (uint) SGridWorldSetting.EType.BACKGROUND_COLOUR,
				},
				new SGridWorldSetting()
				{
					pData = new SGridWorldLightingSetting()
					{
						nLightingIndex = 1,
					},
					nType = (uint) SGridWorldSetting.EType.LIGHT_SETTINGS_INDEX,
				},
				new SGridWorldSetting()
				{
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint) 0,
					},
					nType = (uint) SGridWorldSetting.EType.LEVEL_STYLE,
				},
				new SGridWorldSetting()
				{
					pData = null,
					nType = (uint) SGridWorldSetting.EType.END,
				},
			};
		}
	}
}
