/*
 * Sets up a four-entry level in the static constructor: background colour 0, 0, 128, lighting
 * index 2, level style 2 and the closing null entry.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_121
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_121()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// Three uint colour components, with only the last non-zero at 128. Each
						// entry's nType matches the type of its pData.
						pData = new SGridWorldBackGroundColour()
						{
							anColourRGB = new uint[]{ 0,0,128 }
						},
						nType = SGridWorldResource.SETTING_BGCOLOUR
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLightingSetting(){ nLightingIndex = 2 },
						nType = SGridWorldResource.SETTING_LIGHTING
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLevelStyleSetting(){ nStyle = 2 },
						nType = SGridWorldResource.SETTING_LEVELSTYLE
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
