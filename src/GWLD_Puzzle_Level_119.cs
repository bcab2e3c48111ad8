/*
 * Defines a five-entry level built once in the static constructor: background colour 0, 0, 128,
 * lighting index 1, level style 4, water level 1 and the closing SETTING_NULL entry. It is the
 * only level in this group that has both a colour and a water setting.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_119
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_119()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// The colour is three uint components with only the last at 128. The water
						// entry comes after style and before the null entry.
						pData = new SGridWorldBackGroundColour()
						{
							anColourRGB = new uint[]{ 0,0,128 }
						},
						nType = SGridWorldResource.SETTING_BGCOLOUR
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLightingSetting(){ nLightingIndex = 1 },
						nType = SGridWorldResource.SETTING_LIGHTING
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLevelStyleSetting(){ nStyle = 4 },
						nType = SGridWorldResource.SETTING_LEVELSTYLE
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldWaterLevelSetting(){ nWaterLevel = 1 },
						nType = SGridWorldResource.SETTING_WATERLEVEL
					},
					new SGridWorldSetting()
					{
						pData = null,
						nType = SGridWorldResource.SETTING_NULL
					}
				}
			};
		}
	}
}
