/*
 * Builds one level's settings when the class is first used: style None, then lighting index 1,
 * then an End entry with null pData.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_025
	{

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_025()
		{
			resource = new SGridWorldResource();

			// Unlike levels 021, 022 and 024, the style entry comes before the lighting entry
			// here, so the order is simply array order.
			resource.apSettings = new SGridWorldSetting[]
			{
				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleNone,
					},
					nType = (uint)EGridObjectType.LevelStyle,
				},
				
				new SGridWorldSetting(){
					pData = new SGridWorldLightingSetting()
					{
						nLightingIndex = 1
					},
					nType = (uint)EGridObjectType.Lighting,
				},

				new SGridWorldSetting()
				{
					pData = null,
					nType = (uint)EGridObjectType.End,
				},
			};
		}
	}
}
