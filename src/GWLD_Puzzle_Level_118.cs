/*
 * Creates a four-entry level on first use of the class: background components 128, 128, 128,
 * lighting index 1, level style 4 and the closing null entry.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_118
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_118()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// All three uint colour components are 128. Style 4, set below, is written
						// as a bare number rather than a named constant.
						pData = new SGridWorldBackGroundColour()
						{
							anColourRGB = new uint[]{ 128,128,128 }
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
						pData = null,
						nType = SGridWorldResource.SETTING_NULL
					}
				}
			};
		}
	}
}
