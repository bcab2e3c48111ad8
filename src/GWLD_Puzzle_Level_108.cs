/*
 * Describes a level with four settings created once in the static constructor: a background
 * colour, lighting index 1, the empty level style and the closing null entry. It has no surface or
 * object-set entries.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_108
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_108()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// The colour is three uint components, here 128 each. It is paired with
						// SETTING_BGCOLOUR so the payload type and nType agree.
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
						pData = new SGridWorldLevelStyleSetting(){ nStyle = SGridWorldLevelStyleSetting.STYLE_EMPTY },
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
