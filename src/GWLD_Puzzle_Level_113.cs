/*
 * The smallest level here, with only two settings: the empty style and the closing null entry. It
 * has no lighting, colour or surface entries.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics.Font;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_113
	{
		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_113()
		{
			resource = new SGridWorldResource()
			{
				apSettings = new SGridWorldSetting[]
				{
					new SGridWorldSetting()
					{
						// With only two entries, index 0 is the style setting and index 1 is the
						// SETTING_NULL entry.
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
