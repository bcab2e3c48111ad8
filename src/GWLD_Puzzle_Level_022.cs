/*
 * Builds one level's settings when the class is first used: lighting index 1, then ice style, then
 * an End entry with null pData.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using TelviLin;

namespace TelviLin
{
	public class GWLD_Puzzle_Level_022
	{

		public static SGridWorldResource resource;
		static GWLD_Puzzle_Level_022()
		{
			resource = new SGridWorldResource();

			// C# runs the static constructor before resource is first read, so that first read
			// already sees this array.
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
						nStyle = (uint)ELevelStyles.styleIce,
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
