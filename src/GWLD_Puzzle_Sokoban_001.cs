/*
 * Builds one level's settings when the class is first used: background colour {0, 0, 0x80},
 * lighting index 1, corridors style, then an End entry with null pData.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Sokoban_001
	{

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Sokoban_001()
		{
			resource = new SGridWorldResource();

			// This has the same background and lighting entries as level 029, but no
			// switch-control records, and uses corridors style instead of ice.
			resource.apSettings = new SGridWorldSetting[]
			{
				new SGridWorldSetting()
				{
					pData = new SGridWorldBackGroundColour()
					{
						anColourRGB = new uint[] {0,0,0x80},
					},
					nType = (uint)EGridObjectType.BackGroundColour,
				},
				new SGridWorldSetting()
				{
					pData = new SGridWorldLightingSetting()
					{
						nLightingIndex = 1
					},
					nType = (uint)EGridObjectType.Lighting,
				},
				new SGridWorldSetting(){
					pData = new SGridWorldLevelStyleSetting()
					{
						nStyle = (uint)ELevelStyles.styleCorridors,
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
