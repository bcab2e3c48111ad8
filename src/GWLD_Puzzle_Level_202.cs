/*
 * Fills resource, on first use of the class, with this level's four settings: background RGB 0, 0,
 * 128, lighting index 1, level style 0, and a closing END entry whose pData is null. The values
 * are identical to level 201's, so a change meant for both levels must be made in both files.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_202
	{
		public static SGridWorldResource resource;

		static GWLD_Puzzle_Level_202()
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
