/*
 * Holds a three-entry level built once by the static constructor: lighting index 1, the named L2
 * style and the closing null entry.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_120
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_120()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// The L2 style is given by a named constant, while other levels here pass
						// raw numbers. The SETTING_NULL entry stays last.
						pData = new SGridWorldLightingSetting(){ nLightingIndex = 1 },
						nType = SGridWorldResource.SETTING_LIGHTING
					},
					new SGridWorldSetting()
					{
						pData = new SGridWorldLevelStyleSetting(){ nStyle = SGridWorldLevelStyleSetting.STYLE_L2 },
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
