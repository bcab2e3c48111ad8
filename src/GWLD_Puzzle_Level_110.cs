/*
 * Holds a three-entry level built by the static constructor: lighting index 2, level style 6 and
 * the closing null entry.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_110
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_110()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// Style 6 is written as a bare number rather than a named constant. The
						// static constructor runs once, before the first read of resource, so this
						// array is created a single time.
						pData = new SGridWorldLightingSetting(){ nLightingIndex = 2 },
						nType = SGridWorldResource.SETTING_LIGHTING
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLevelStyleSetting(){ nStyle = 6 },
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
