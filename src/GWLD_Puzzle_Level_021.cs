/*
 * Builds one level's settings when the class is first used: lighting index 1, then water style,
 * then an End entry with null pData.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_021
	{

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_021()
		{
			resource = new SGridWorldResource();

			// Lighting comes before the style here, while level 025 lists the same two kinds in
			// the reverse order.
			resource.apSettings = new SGridWorldSetting[]
			{
				new SGridWorldSetting(){
					pData = new SGridWorldLightingSetting()
					{
						nLightingIndex = 1
					},
					nType = (uint)EGridObjectType.Lighting,
				},
				
				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleWater,
					},
					nType = (uint)EGridObjectType.LevelStyle,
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
